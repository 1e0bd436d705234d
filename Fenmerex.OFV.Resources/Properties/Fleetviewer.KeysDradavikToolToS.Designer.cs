namespace Fenmerex.OFV.Resources.Properties {
    public partial class Fleetviewer {
        
        public static string DradavikToolErrorDownloadDataFileCannotBeDeleted {
            get {
                return ResourceManager.GetString("DradavikToolErrorDownloadDataFileCannotBeDeleted", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorDownloadDataFileCannotBeRenamed {
            get {
                return ResourceManager.GetString("DradavikToolErrorDownloadDataFileCannotBeRenamed", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorDownloadDataFileCannotBeWritten {
            get {
                return ResourceManager.GetString("DradavikToolErrorDownloadDataFileCannotBeWritten", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorDownloadDataFileNot {
            get {
                return ResourceManager.GetString("DradavikToolErrorDownloadDataFileNot", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorIncorrectCardConvention {
            get {
                return ResourceManager.GetString("DradavikToolErrorIncorrectCardConvention", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorInvalidCardBaud {
            get {
                return ResourceManager.GetString("DradavikToolErrorInvalidCardBaud", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorMemoryFullDo {
            get {
                return ResourceManager.GetString("DradavikToolErrorMemoryFullDo", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorMemoryStickIs {
            get {
                return ResourceManager.GetString("DradavikToolErrorMemoryStickIs", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorMemoryStickProcess {
            get {
                return ResourceManager.GetString("DradavikToolErrorMemoryStickProcess", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorNoCardDetected {
            get {
                return ResourceManager.GetString("DradavikToolErrorNoCardDetected", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorNoConfigurationDat {
            get {
                return ResourceManager.GetString("DradavikToolErrorNoConfigurationDat", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorNoDownloadData {
            get {
                return ResourceManager.GetString("DradavikToolErrorNoDownloadData", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorNoFreeClusters {
            get {
                return ResourceManager.GetString("DradavikToolErrorNoFreeClusters", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorNoSettingsDat {
            get {
                return ResourceManager.GetString("DradavikToolErrorNoSettingsDat", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorNotTheCorrect {
            get {
                return ResourceManager.GetString("DradavikToolErrorNotTheCorrect", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorSettingsDatFile {
            get {
                return ResourceManager.GetString("DradavikToolErrorSettingsDatFile", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorSettingsDatFileCannot {
            get {
                return ResourceManager.GetString("DradavikToolErrorSettingsDatFileCannot", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorSettingsDatFileCannotBe {
            get {
                return ResourceManager.GetString("DradavikToolErrorSettingsDatFileCannotBe", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorSettingsDatFileCannotBeWritten {
            get {
                return ResourceManager.GetString("DradavikToolErrorSettingsDatFileCannotBeWritten", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorSettingsDatFileNot {
            get {
                return ResourceManager.GetString("DradavikToolErrorSettingsDatFileNot", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorTheDownloadCould {
            get {
                return ResourceManager.GetString("DradavikToolErrorTheDownloadCould", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorTheFileContaining {
            get {
                return ResourceManager.GetString("DradavikToolErrorTheFileContaining", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorTheResponseFrom {
            get {
                return ResourceManager.GetString("DradavikToolErrorTheResponseFrom", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorTheResponseId {
            get {
                return ResourceManager.GetString("DradavikToolErrorTheResponseId", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorTheToolDetected {
            get {
                return ResourceManager.GetString("DradavikToolErrorTheToolDetected", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorTheUserHas {
            get {
                return ResourceManager.GetString("DradavikToolErrorTheUserHas", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorTheVuHas {
            get {
                return ResourceManager.GetString("DradavikToolErrorTheVuHas", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorUnknownErrorCode {
            get {
                return ResourceManager.GetString("DradavikToolErrorUnknownErrorCode", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorVolumeCouldNot {
            get {
                return ResourceManager.GetString("DradavikToolErrorVolumeCouldNot", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorVuDownloadProcess {
            get {
                return ResourceManager.GetString("DradavikToolErrorVuDownloadProcess", resourceCulture);
            }
        }
        
        public static string DradavikToolFoundAt {
            get {
                return ResourceManager.GetString("DradavikToolFoundAt", resourceCulture);
            }
        }
        
        public static string DradavikToolLastDownloadStatusNo {
            get {
                return ResourceManager.GetString("DradavikToolLastDownloadStatusNo", resourceCulture);
            }
        }
        
        public static string DradavikToolLastDownloadStatusThe {
            get {
                return ResourceManager.GetString("DradavikToolLastDownloadStatusThe", resourceCulture);
            }
        }
        
        public static string DradavikToolLastDownloadStatusTheConditions {
            get {
                return ResourceManager.GetString("DradavikToolLastDownloadStatusTheConditions", resourceCulture);
            }
        }
        
        public static string DradavikToolLastDownloadStatusTheFunction {
            get {
                return ResourceManager.GetString("DradavikToolLastDownloadStatusTheFunction", resourceCulture);
            }
        }
        
        public static string DradavikToolLastDownloadStatusTheRequest {
            get {
                return ResourceManager.GetString("DradavikToolLastDownloadStatusTheRequest", resourceCulture);
            }
        }
        
        public static string DradavikToolLastDownloadStatusTheVu {
            get {
                return ResourceManager.GetString("DradavikToolLastDownloadStatusTheVu", resourceCulture);
            }
        }
        
        public static string DradavikToolLastDownloadStatusTheVuCannot {
            get {
                return ResourceManager.GetString("DradavikToolLastDownloadStatusTheVuCannot", resourceCulture);
            }
        }
        
        public static string DradavikToolLastDownloadStatusTheVuIs {
            get {
                return ResourceManager.GetString("DradavikToolLastDownloadStatusTheVuIs", resourceCulture);
            }
        }
        
        public static string DradavikToolLastDownloadStatusUnknown {
            get {
                return ResourceManager.GetString("DradavikToolLastDownloadStatusUnknown", resourceCulture);
            }
        }
        
        public static string DradavikToolLastDownloadStatusVu {
            get {
                return ResourceManager.GetString("DradavikToolLastDownloadStatusVu", resourceCulture);
            }
        }
        
        public static string DradavikToolSuccessfullyUpdated {
            get {
                return ResourceManager.GetString("DradavikToolSuccessfullyUpdated", resourceCulture);
            }
        }
        
        public static string DradavikToolSuccessfullyUpdated14148 {
            get {
                return ResourceManager.GetString("DradavikToolSuccessfullyUpdated14148", resourceCulture);
            }
        }
        
        public static string DradavikToolSuccessfullyUpdatedClickNext {
            get {
                return ResourceManager.GetString("DradavikToolSuccessfullyUpdatedClickNext", resourceCulture);
            }
        }
        
        public static string DradavikViewerVersion {
            get {
                return ResourceManager.GetString("DradavikViewerVersion", resourceCulture);
            }
        }
        
        public static string DradavikViewingDataWizard {
            get {
                return ResourceManager.GetString("DradavikViewingDataWizard", resourceCulture);
            }
        }
        
        public static string OtherwiseClickIgnoreToDisregardThis {
            get {
                return ResourceManager.GetString("OtherwiseClickIgnoreToDisregardThis", resourceCulture);
            }
        }
        
        public static string OutOfScopeAvailable {
            get {
                return ResourceManager.GetString("OutOfScopeAvailable", resourceCulture);
            }
        }
        
        public static string OutOfScopeBegin {
            get {
                return ResourceManager.GetString("OutOfScopeBegin", resourceCulture);
            }
        }
        
        public static string OutOfScopeDrive {
            get {
                return ResourceManager.GetString("OutOfScopeDrive", resourceCulture);
            }
        }
        
        public static string OutOfScopeEnd {
            get {
                return ResourceManager.GetString("OutOfScopeEnd", resourceCulture);
            }
        }
        
        public static string OutOfScopeRest {
            get {
                return ResourceManager.GetString("OutOfScopeRest", resourceCulture);
            }
        }
        
        public static string OutOfScopeWork {
            get {
                return ResourceManager.GetString("OutOfScopeWork", resourceCulture);
            }
        }
        
        public static string OvercookedDongle {
            get {
                return ResourceManager.GetString("OvercookedDongle", resourceCulture);
            }
        }
        
        public static string OverlapEndTime {
            get {
                return ResourceManager.GetString("OverlapEndTime", resourceCulture);
            }
        }
        
        public static string OverlapMode {
            get {
                return ResourceManager.GetString("OverlapMode", resourceCulture);
            }
        }
        
        public static string OverlapStartTime {
            get {
                return ResourceManager.GetString("OverlapStartTime", resourceCulture);
            }
        }
        
        public static string OverspeedEventsPreview {
            get {
                return ResourceManager.GetString("OverspeedEventsPreview", resourceCulture);
            }
        }
        
        public static string OverspeedEventsReport {
            get {
                return ResourceManager.GetString("OverspeedEventsReport", resourceCulture);
            }
        }
        
        public static string PageSetup {
            get {
                return ResourceManager.GetString("PageSetup", resourceCulture);
            }
        }
        
        public static string PasswordEntryMustBeBetweenAnd {
            get {
                return ResourceManager.GetString("PasswordEntryMustBeBetweenAnd", resourceCulture);
            }
        }
        
        public static string PasswordMustBeAtLeastFour {
            get {
                return ResourceManager.GetString("PasswordMustBeAtLeastFour", resourceCulture);
            }
        }
        
        public static string PasswordMustBeBetweenAndCharacters {
            get {
                return ResourceManager.GetString("PasswordMustBeBetweenAndCharacters", resourceCulture);
            }
        }
        
        public static string PDF {
            get {
                return ResourceManager.GetString("PDF", resourceCulture);
            }
        }
        
        public static string PeriodicInspection {
            get {
                return ResourceManager.GetString("PeriodicInspection", resourceCulture);
            }
        }
        
        public static string PeriodStartTime {
            get {
                return ResourceManager.GetString("PeriodStartTime", resourceCulture);
            }
        }
        
        public static string Plaque {
            get {
                return ResourceManager.GetString("Plaque", resourceCulture);
            }
        }
        
        public static string PlaquePrinterNotAvailable {
            get {
                return ResourceManager.GetString("PlaquePrinterNotAvailable", resourceCulture);
            }
        }
        
        public static string PleaseCall {
            get {
                return ResourceManager.GetString("PleaseCall", resourceCulture);
            }
        }
        
        public static string PleaseChooseBetweenVehicleOrDriver {
            get {
                return ResourceManager.GetString("PleaseChooseBetweenVehicleOrDriver", resourceCulture);
            }
        }
        
        public static string PleaseClickFinishToContinue {
            get {
                return ResourceManager.GetString("PleaseClickFinishToContinue", resourceCulture);
            }
        }
        
        public static string PleaseClickTheFinishButtonAnd {
            get {
                return ResourceManager.GetString("PleaseClickTheFinishButtonAnd", resourceCulture);
            }
        }
        
        public static string PleaseConnectYourDeviceToThe {
            get {
                return ResourceManager.GetString("PleaseConnectYourDeviceToThe", resourceCulture);
            }
        }
        
        public static string PleaseContactFenmerexElectronicsOn {
            get {
                return ResourceManager.GetString("PleaseContactFenmerexElectronicsOn", resourceCulture);
            }
        }
        
        public static string PleaseContactFenmerexElectronicsToPurchase {
            get {
                return ResourceManager.GetString("PleaseContactFenmerexElectronicsToPurchase", resourceCulture);
            }
        }
        
        public static string PleaseContactTelNoToActivate {
            get {
                return ResourceManager.GetString("PleaseContactTelNoToActivate", resourceCulture);
            }
        }
        
        public static string PleaseContactYourAdministratorToHave {
            get {
                return ResourceManager.GetString("PleaseContactYourAdministratorToHave", resourceCulture);
            }
        }
        
        public static string PleaseEnteraCorrectUsernameAnd {
            get {
                return ResourceManager.GetString("PleaseEnteraCorrectUsernameAnd", resourceCulture);
            }
        }
        
        public static string PleaseEnteraFileName {
            get {
                return ResourceManager.GetString("PleaseEnteraFileName", resourceCulture);
            }
        }
        
        public static string PleaseEnteraNumericValue {
            get {
                return ResourceManager.GetString("PleaseEnteraNumericValue", resourceCulture);
            }
        }
        
        public static string PleaseEnterAnyNotesYouHave {
            get {
                return ResourceManager.GetString("PleaseEnterAnyNotesYouHave", resourceCulture);
            }
        }
        
        public static string PleaseEnteraPassword {
            get {
                return ResourceManager.GetString("PleaseEnteraPassword", resourceCulture);
            }
        }
        
        public static string PleaseEnteraPositiveNumericValue {
            get {
                return ResourceManager.GetString("PleaseEnteraPositiveNumericValue", resourceCulture);
            }
        }
        
        public static string PleaseEnteraUsername {
            get {
                return ResourceManager.GetString("PleaseEnteraUsername", resourceCulture);
            }
        }
        
        public static string PleaseEnteraValue {
            get {
                return ResourceManager.GetString("PleaseEnteraValue", resourceCulture);
            }
        }
        
        public static string PleaseEnterItInTheBox {
            get {
                return ResourceManager.GetString("PleaseEnterItInTheBox", resourceCulture);
            }
        }
        
        public static string PleaseEnterTheActivationKeyIn {
            get {
                return ResourceManager.GetString("PleaseEnterTheActivationKeyIn", resourceCulture);
            }
        }
        
        public static string PleaseInsertaCardIntoYour {
            get {
                return ResourceManager.GetString("PleaseInsertaCardIntoYour", resourceCulture);
            }
        }
        
        public static string PleaseMakeThePasswordSomethingYou {
            get {
                return ResourceManager.GetString("PleaseMakeThePasswordSomethingYou", resourceCulture);
            }
        }
        
        public static string PleaseOnlyUseAlphanumericCharactersA {
            get {
                return ResourceManager.GetString("PleaseOnlyUseAlphanumericCharactersA", resourceCulture);
            }
        }
        
        public static string PleasePlugInDradavikToolAnd {
            get {
                return ResourceManager.GetString("PleasePlugInDradavikToolAnd", resourceCulture);
            }
        }
        
        public static string PleaseQuoteTheFollowingInformationWhen {
            get {
                return ResourceManager.GetString("PleaseQuoteTheFollowingInformationWhen", resourceCulture);
            }
        }
        
        public static string PleaseSelectaBackupToRestore {
            get {
                return ResourceManager.GetString("PleaseSelectaBackupToRestore", resourceCulture);
            }
        }
        
        public static string PleaseSelectActivitiesRange {
            get {
                return ResourceManager.GetString("PleaseSelectActivitiesRange", resourceCulture);
            }
        }
        
        public static string PleaseSelectaDetailedOrSummarised {
            get {
                return ResourceManager.GetString("PleaseSelectaDetailedOrSummarised", resourceCulture);
            }
        }
        
        public static string PleaseSelectAnItemFromThe {
            get {
                return ResourceManager.GetString("PleaseSelectAnItemFromThe", resourceCulture);
            }
        }
        
        public static string PleaseSelectAnOverlapFromThe {
            get {
                return ResourceManager.GetString("PleaseSelectAnOverlapFromThe", resourceCulture);
            }
        }
        
        public static string PleaseSelectaRegion {
            get {
                return ResourceManager.GetString("PleaseSelectaRegion", resourceCulture);
            }
        }
        
        public static string PleaseSelectDownloadFiles {
            get {
                return ResourceManager.GetString("PleaseSelectDownloadFiles", resourceCulture);
            }
        }
        
        public static string PleaseSelectDriversOrVehiclesTo {
            get {
                return ResourceManager.GetString("PleaseSelectDriversOrVehiclesTo", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheBackupFileTo {
            get {
                return ResourceManager.GetString("PleaseSelectTheBackupFileTo", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheCardsYou {
            get {
                return ResourceManager.GetString("PleaseSelectTheCardsYou", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheCustomer {
            get {
                return ResourceManager.GetString("PleaseSelectTheCustomer", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheFileLocationFor {
            get {
                return ResourceManager.GetString("PleaseSelectTheFileLocationFor", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheFileLocationForThe {
            get {
                return ResourceManager.GetString("PleaseSelectTheFileLocationForThe", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheFileYouWant {
            get {
                return ResourceManager.GetString("PleaseSelectTheFileYouWant", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheLocationOfThe {
            get {
                return ResourceManager.GetString("PleaseSelectTheLocationOfThe", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheReportYouWould {
            get {
                return ResourceManager.GetString("PleaseSelectTheReportYouWould", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheRequiredResult {
            get {
                return ResourceManager.GetString("PleaseSelectTheRequiredResult", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheVehicle {
            get {
                return ResourceManager.GetString("PleaseSelectTheVehicle", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheVusYou {
            get {
                return ResourceManager.GetString("PleaseSelectTheVusYou", resourceCulture);
            }
        }
        
        public static string PleaseSelectTypeOfActivityDownload {
            get {
                return ResourceManager.GetString("PleaseSelectTypeOfActivityDownload", resourceCulture);
            }
        }
        
        public static string PleaseSelectWhetherToReactivateYour {
            get {
                return ResourceManager.GetString("PleaseSelectWhetherToReactivateYour", resourceCulture);
            }
        }
        
        public static string PleaseSpecifyTheLocationOfThe {
            get {
                return ResourceManager.GetString("PleaseSpecifyTheLocationOfThe", resourceCulture);
            }
        }
        
        public static string PleaseSupplyaValueFor {
            get {
                return ResourceManager.GetString("PleaseSupplyaValueFor", resourceCulture);
            }
        }
        
        public static string PleaseUnplugYourDradavikTool {
            get {
                return ResourceManager.GetString("PleaseUnplugYourDradavikTool", resourceCulture);
            }
        }
        
        public static string PreviewEditNotesOnReports {
            get {
                return ResourceManager.GetString("PreviewEditNotesOnReports", resourceCulture);
            }
        }
        
        public static string PreviouslyPrintedReports {
            get {
                return ResourceManager.GetString("PreviouslyPrintedReports", resourceCulture);
            }
        }
        
        public static string PreviousPage {
            get {
                return ResourceManager.GetString("PreviousPage", resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        public static string PrintCurrentPage {
            get {
                return ResourceManager.GetString("PrintCurrentPage", resourceCulture);
            }
        }
        
        public static string PrinterNotFoundInOrderTo {
            get {
                return ResourceManager.GetString("PrinterNotFoundInOrderTo", resourceCulture);
            }
        }
        
        public static string PrintingReportTheReportWizardWill {
            get {
                return ResourceManager.GetString("PrintingReportTheReportWizardWill", resourceCulture);
            }
        }
        
        public static string PrintPreview {
            get {
                return ResourceManager.GetString("PrintPreview", resourceCulture);
            }
        }
        
        public static string PrintsaListOfAllBackups {
            get {
                return ResourceManager.GetString("PrintsaListOfAllBackups", resourceCulture);
            }
        }
        
        public static string Problem {
            get {
                return ResourceManager.GetString("Problem", resourceCulture);
            }
        }
        
        public static string ProcessingFileNumber {
            get {
                return ResourceManager.GetString("ProcessingFileNumber", resourceCulture);
            }
        }
        
        public static string ProgramCannotStartDueToInvalid {
            get {
                return ResourceManager.GetString("ProgramCannotStartDueToInvalid", resourceCulture);
            }
        }
        
        public static string PurchaseOrderForm {
            get {
                return ResourceManager.GetString("PurchaseOrderForm", resourceCulture);
            }
        }
        
        public static string PurchaseOrderFormDescription {
            get {
                return ResourceManager.GetString("PurchaseOrderFormDescription", resourceCulture);
            }
        }
        
        public static string PurchaseOrderPreview {
            get {
                return ResourceManager.GetString("PurchaseOrderPreview", resourceCulture);
            }
        }
        
        public static string ReactivateSoftware {
            get {
                return ResourceManager.GetString("ReactivateSoftware", resourceCulture);
            }
        }
        
        public static string ReadingFile {
            get {
                return ResourceManager.GetString("ReadingFile", resourceCulture);
            }
        }
        
        public static string ReadingDradavikTool {
            get {
                return ResourceManager.GetString("ReadingDradavikTool", resourceCulture);
            }
        }
        
        public static string ReallyDeleteTheUser {
            get {
                return ResourceManager.GetString("ReallyDeleteTheUser", resourceCulture);
            }
        }
        
        public static string RebootToProceedMessage {
            get {
                return ResourceManager.GetString("RebootToProceedMessage", resourceCulture);
            }
        }
        
        public static string RedValueForDriverCards {
            get {
                return ResourceManager.GetString("RedValueForDriverCards", resourceCulture);
            }
        }
        
        public static string RedValueForVehicleUnits {
            get {
                return ResourceManager.GetString("RedValueForVehicleUnits", resourceCulture);
            }
        }
        
        public static string RedValuesForDriverCards {
            get {
                return ResourceManager.GetString("RedValuesForDriverCards", resourceCulture);
            }
        }
        
        public static string RedValuesForVehicleUnits {
            get {
                return ResourceManager.GetString("RedValuesForVehicleUnits", resourceCulture);
            }
        }
        
        public static string RedValuesMustBeLargerThan {
            get {
                return ResourceManager.GetString("RedValuesMustBeLargerThan", resourceCulture);
            }
        }
        
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        public static string ReinstallMessage {
            get {
                return ResourceManager.GetString("ReinstallMessage", resourceCulture);
            }
        }
        
        public static string RemoteDataImportedSuccessfully {
            get {
                return ResourceManager.GetString("RemoteDataImportedSuccessfully", resourceCulture);
            }
        }
        
        public static string RemoteServerReturnedNoDownloadData {
            get {
                return ResourceManager.GetString("RemoteServerReturnedNoDownloadData", resourceCulture);
            }
        }
        
        public static string RemoveTheSelectedUser {
            get {
                return ResourceManager.GetString("RemoveTheSelectedUser", resourceCulture);
            }
        }
        
        public static string ReportIsGeneratedBelowUseThe {
            get {
                return ResourceManager.GetString("ReportIsGeneratedBelowUseThe", resourceCulture);
            }
        }
        
        public static string ReportPreviewFailedInOrderTo {
            get {
                return ResourceManager.GetString("ReportPreviewFailedInOrderTo", resourceCulture);
            }
        }
        
        public static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        public static string ReportsAnyActivitiesWhichHaveBeen {
            get {
                return ResourceManager.GetString("ReportsAnyActivitiesWhichHaveBeen", resourceCulture);
            }
        }
        
        public static string ReportsAnyActivitiesWhichHaveBeenIdentified {
            get {
                return ResourceManager.GetString("ReportsAnyActivitiesWhichHaveBeenIdentified", resourceCulture);
            }
        }
        
        public static string ReportsaSummaryOfActivitiesWhich {
            get {
                return ResourceManager.GetString("ReportsaSummaryOfActivitiesWhich", resourceCulture);
            }
        }
        
        public static string ReportsaSummaryOfActivitiesWhichHave {
            get {
                return ResourceManager.GetString("ReportsaSummaryOfActivitiesWhichHave", resourceCulture);
            }
        }
        
        public static string ReportShouldBePrintingNow {
            get {
                return ResourceManager.GetString("ReportShouldBePrintingNow", resourceCulture);
            }
        }
        
        public static string RestOfTheWorld {
            get {
                return ResourceManager.GetString("RestOfTheWorld", resourceCulture);
            }
        }
        
        public static string Restore {
            get {
                return ResourceManager.GetString("Restore", resourceCulture);
            }
        }
        
        public static string RestoreDatabase {
            get {
                return ResourceManager.GetString("RestoreDatabase", resourceCulture);
            }
        }
        
        public static string RestoreDatabaseServer {
            get {
                return ResourceManager.GetString("RestoreDatabaseServer", resourceCulture);
            }
        }
        
        public static string RestoringData {
            get {
                return ResourceManager.GetString("RestoringData", resourceCulture);
            }
        }
        
        public static string RestoringDatabase {
            get {
                return ResourceManager.GetString("RestoringDatabase", resourceCulture);
            }
        }
        
        public static string RestoringMain {
            get {
                return ResourceManager.GetString("RestoringMain", resourceCulture);
            }
        }
        
        public static string RestoringUTILITY {
            get {
                return ResourceManager.GetString("RestoringUTILITY", resourceCulture);
            }
        }
        
        public static string Results {
            get {
                return ResourceManager.GetString("Results", resourceCulture);
            }
        }
        
        public static string ReturnToLogInWindow {
            get {
                return ResourceManager.GetString("ReturnToLogInWindow", resourceCulture);
            }
        }
        
        public static string RpmRanges {
            get {
                return ResourceManager.GetString("RpmRanges", resourceCulture);
            }
        }
        
        public static string rptMinutesOverFourAndHalfHours {
            get {
                return ResourceManager.GetString("rptMinutesOverFourAndHalfHours", resourceCulture);
            }
        }
        
        public static string Saving {
            get {
                return ResourceManager.GetString("Saving", resourceCulture);
            }
        }
        
        public static string SavingFile {
            get {
                return ResourceManager.GetString("SavingFile", resourceCulture);
            }
        }
        
        public static string SavingFileXofY {
            get {
                return ResourceManager.GetString("SavingFileXofY", resourceCulture);
            }
        }
        
        public static string SavingReportTheReportWizardWill {
            get {
                return ResourceManager.GetString("SavingReportTheReportWizardWill", resourceCulture);
            }
        }
        
        public static string Searching {
            get {
                return ResourceManager.GetString("Searching", resourceCulture);
            }
        }
        
        public static string SearchingForDradavikTool {
            get {
                return ResourceManager.GetString("SearchingForDradavikTool", resourceCulture);
            }
        }
        
        public static string SecretCode {
            get {
                return ResourceManager.GetString("SecretCode", resourceCulture);
            }
        }
        
        public static string SelectaCard {
            get {
                return ResourceManager.GetString("SelectaCard", resourceCulture);
            }
        }
        
        public static string SelectaDriver {
            get {
                return ResourceManager.GetString("SelectaDriver", resourceCulture);
            }
        }
        
        public static string SelectAnOverlap {
            get {
                return ResourceManager.GetString("SelectAnOverlap", resourceCulture);
            }
        }
        
        public static string SelectaSpecialDownloadFileTo {
            get {
                return ResourceManager.GetString("SelectaSpecialDownloadFileTo", resourceCulture);
            }
        }
        
        public static string SelectaUserToDelete {
            get {
                return ResourceManager.GetString("SelectaUserToDelete", resourceCulture);
            }
        }
        
        public static string SelectaUserToSetUp {
            get {
                return ResourceManager.GetString("SelectaUserToSetUp", resourceCulture);
            }
        }
        
        public static string SelectaVehicle {
            get {
                return ResourceManager.GetString("SelectaVehicle", resourceCulture);
            }
        }
        
        public static string SelectaVu {
            get {
                return ResourceManager.GetString("SelectaVu", resourceCulture);
            }
        }
        
        public static string SelectDateRange {
            get {
                return ResourceManager.GetString("SelectDateRange", resourceCulture);
            }
        }
        
        public static string SelectedDriversWillAppearInDriver {
            get {
                return ResourceManager.GetString("SelectedDriversWillAppearInDriver", resourceCulture);
            }
        }
        
        public static string SelectedVehiclesWillAppearInVehicle {
            get {
                return ResourceManager.GetString("SelectedVehiclesWillAppearInVehicle", resourceCulture);
            }
        }
        
        public static string SelectEitherToCreateaDetailed {
            get {
                return ResourceManager.GetString("SelectEitherToCreateaDetailed", resourceCulture);
            }
        }
        
        public static string SelectEitherToCreateaDetailedOr {
            get {
                return ResourceManager.GetString("SelectEitherToCreateaDetailedOr", resourceCulture);
            }
        }
        
        public static string SelectStartDateForaSeven {
            get {
                return ResourceManager.GetString("SelectStartDateForaSeven", resourceCulture);
            }
        }
        
        public static string SelectTheCardThatYouWish {
            get {
                return ResourceManager.GetString("SelectTheCardThatYouWish", resourceCulture);
            }
        }
        
        public static string SelectTheDate {
            get {
                return ResourceManager.GetString("SelectTheDate", resourceCulture);
            }
        }
        
        public static string SelectTheDateTheDownloadWas {
            get {
                return ResourceManager.GetString("SelectTheDateTheDownloadWas", resourceCulture);
            }
        }
        
        public static string SelectTheDateToView {
            get {
                return ResourceManager.GetString("SelectTheDateToView", resourceCulture);
            }
        }
        
        public static string SelectTheDownloadYouWantTo {
            get {
                return ResourceManager.GetString("SelectTheDownloadYouWantTo", resourceCulture);
            }
        }
        
        public static string SelectTheDriversYouWish {
            get {
                return ResourceManager.GetString("SelectTheDriversYouWish", resourceCulture);
            }
        }
        
        public static string SelectTheEndDate {
            get {
                return ResourceManager.GetString("SelectTheEndDate", resourceCulture);
            }
        }
        
        public static string SelectTheFromDate {
            get {
                return ResourceManager.GetString("SelectTheFromDate", resourceCulture);
            }
        }
        
        public static string SelectTheIntervalAtWhichYou {
            get {
                return ResourceManager.GetString("SelectTheIntervalAtWhichYou", resourceCulture);
            }
        }
        
        public static string SelectTheStartDate {
            get {
                return ResourceManager.GetString("SelectTheStartDate", resourceCulture);
            }
        }
        
        public static string SelectTheToDate {
            get {
                return ResourceManager.GetString("SelectTheToDate", resourceCulture);
            }
        }
        
        public static string SelectTheVu {
            get {
                return ResourceManager.GetString("SelectTheVu", resourceCulture);
            }
        }
        
        public static string SelectUserToEdit {
            get {
                return ResourceManager.GetString("SelectUserToEdit", resourceCulture);
            }
        }
        
        public static string SelectWhetherYouWouldLikeTo {
            get {
                return ResourceManager.GetString("SelectWhetherYouWouldLikeTo", resourceCulture);
            }
        }
        
        public static string SendaSupportRequestOrEnquiry {
            get {
                return ResourceManager.GetString("SendaSupportRequestOrEnquiry", resourceCulture);
            }
        }
        
        public static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        public static string SerialNumber13501 {
            get {
                return ResourceManager.GetString("SerialNumber13501", resourceCulture);
            }
        }
    }
}
