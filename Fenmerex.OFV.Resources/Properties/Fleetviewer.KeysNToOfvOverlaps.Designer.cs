namespace Fenmerex.OFV.Resources.Properties {
    public partial class Fleetviewer {
        
        public static string NotEnoughFreeDiskSpaceTo {
            get {
                return ResourceManager.GetString("NotEnoughFreeDiskSpaceTo", resourceCulture);
            }
        }
        
        public static string NotEnoughFreeDiskSpaceToSave {
            get {
                return ResourceManager.GetString("NotEnoughFreeDiskSpaceToSave", resourceCulture);
            }
        }
        
        public static string NothingHasBeenSavedToThe {
            get {
                return ResourceManager.GetString("NothingHasBeenSavedToThe", resourceCulture);
            }
        }
        
        public static string NothingHasBeenSavedToTheDatabase {
            get {
                return ResourceManager.GetString("NothingHasBeenSavedToTheDatabase", resourceCulture);
            }
        }
        
        public static string NotificationOfChangeInLegislation {
            get {
                return ResourceManager.GetString("NotificationOfChangeInLegislation", resourceCulture);
            }
        }
        
        public static string NotInsertedNoCardIsInserted {
            get {
                return ResourceManager.GetString("NotInsertedNoCardIsInserted", resourceCulture);
            }
        }
        
        public static string NoWorkshopSealHasBeenImported {
            get {
                return ResourceManager.GetString("NoWorkshopSealHasBeenImported", resourceCulture);
            }
        }
        
        public static string NUField2_ {
            get {
                return ResourceManager.GetString("NUField2 ", resourceCulture);
            }
        }
        
        public static string NUField3_ {
            get {
                return ResourceManager.GetString("NUField3 ", resourceCulture);
            }
        }
        
        public static string NUField4 {
            get {
                return ResourceManager.GetString("NUField4", resourceCulture);
            }
        }
        
        public static string NumberMinutesDriveOver {
            get {
                return ResourceManager.GetString("NumberMinutesDriveOver", resourceCulture);
            }
        }
        
        public static string NumberOfCopies {
            get {
                return ResourceManager.GetString("NumberOfCopies", resourceCulture);
            }
        }
        
        public static string NumberOfDaysUntilExpiry {
            get {
                return ResourceManager.GetString("NumberOfDaysUntilExpiry", resourceCulture);
            }
        }
        
        public static string NumberTooLarge {
            get {
                return ResourceManager.GetString("NumberTooLarge", resourceCulture);
            }
        }
        
        public static string OdtClose {
            get {
                return ResourceManager.GetString("OdtClose", resourceCulture);
            }
        }
        
        public static string Of {
            get {
                return ResourceManager.GetString("Of", resourceCulture);
            }
        }
        
        public static string ofvAbsPosGNSS {
            get {
                return ResourceManager.GetString("ofvAbsPosGNSS", resourceCulture);
            }
        }
        
        public static string ofvAcceptLicense {
            get {
                return ResourceManager.GetString("ofvAcceptLicense", resourceCulture);
            }
        }
        
        public static string ofvActivities {
            get {
                return ResourceManager.GetString("ofvActivities", resourceCulture);
            }
        }
        
        public static string ofvActivityDuration {
            get {
                return ResourceManager.GetString("ofvActivityDuration", resourceCulture);
            }
        }
        
        public static string ofvActivityEndTime {
            get {
                return ResourceManager.GetString("ofvActivityEndTime", resourceCulture);
            }
        }
        
        public static string ofvActivityStartTime {
            get {
                return ResourceManager.GetString("ofvActivityStartTime", resourceCulture);
            }
        }
        
        public static string ofvActivityType {
            get {
                return ResourceManager.GetString("ofvActivityType", resourceCulture);
            }
        }
        
        public static string ofvActViewerDriverData {
            get {
                return ResourceManager.GetString("ofvActViewerDriverData", resourceCulture);
            }
        }
        
        public static string ofvActViewerDwnCardData {
            get {
                return ResourceManager.GetString("ofvActViewerDwnCardData", resourceCulture);
            }
        }
        
        public static string ofvActViewerDwnVUData {
            get {
                return ResourceManager.GetString("ofvActViewerDwnVUData", resourceCulture);
            }
        }
        
        public static string ofvActViewerVehData {
            get {
                return ResourceManager.GetString("ofvActViewerVehData", resourceCulture);
            }
        }
        
        public static string ofvAddress {
            get {
                return ResourceManager.GetString("ofvAddress", resourceCulture);
            }
        }
        
        public static string ofvAddUser {
            get {
                return ResourceManager.GetString("ofvAddUser", resourceCulture);
            }
        }
        
        public static string ofvAdvancedInstallerOptions {
            get {
                return ResourceManager.GetString("ofvAdvancedInstallerOptions", resourceCulture);
            }
        }
        
        public static string ofvAgreeToSendInfo {
            get {
                return ResourceManager.GetString("ofvAgreeToSendInfo", resourceCulture);
            }
        }
        
        public static string ofvAlbania {
            get {
                return ResourceManager.GetString("ofvAlbania", resourceCulture);
            }
        }
        
        public static string ofvAll {
            get {
                return ResourceManager.GetString("ofvAll", resourceCulture);
            }
        }
        
        public static string ofvAll20067 {
            get {
                return ResourceManager.GetString("ofvAll20067", resourceCulture);
            }
        }
        
        public static string ofvAllTimesUTC {
            get {
                return ResourceManager.GetString("ofvAllTimesUTC", resourceCulture);
            }
        }
        
        public static string ofvAmber {
            get {
                return ResourceManager.GetString("ofvAmber", resourceCulture);
            }
        }
        
        public static string ofvAndorra {
            get {
                return ResourceManager.GetString("ofvAndorra", resourceCulture);
            }
        }
        
        public static string ofvAppNotDetected {
            get {
                return ResourceManager.GetString("ofvAppNotDetected", resourceCulture);
            }
        }
        
        public static string ofvAppsRunning {
            get {
                return ResourceManager.GetString("ofvAppsRunning", resourceCulture);
            }
        }
        
        public static string ofvArmenia {
            get {
                return ResourceManager.GetString("ofvArmenia", resourceCulture);
            }
        }
        
        public static string ofvAustria {
            get {
                return ResourceManager.GetString("ofvAustria", resourceCulture);
            }
        }
        
        public static string ofvAuthenticationFailure {
            get {
                return ResourceManager.GetString("ofvAuthenticationFailure", resourceCulture);
            }
        }
        
        public static string ofvAvailableVehicles {
            get {
                return ResourceManager.GetString("ofvAvailableVehicles", resourceCulture);
            }
        }
        
        public static string ofvAverageSpeed {
            get {
                return ResourceManager.GetString("ofvAverageSpeed", resourceCulture);
            }
        }
        
        public static string ofvAzerbaijan {
            get {
                return ResourceManager.GetString("ofvAzerbaijan", resourceCulture);
            }
        }
        
        public static string ofvBackButton {
            get {
                return ResourceManager.GetString("ofvBackButton", resourceCulture);
            }
        }
        
        public static string ofvBackup {
            get {
                return ResourceManager.GetString("ofvBackup", resourceCulture);
            }
        }
        
        public static string ofvBeginMigration {
            get {
                return ResourceManager.GetString("ofvBeginMigration", resourceCulture);
            }
        }
        
        public static string ofvBelarus {
            get {
                return ResourceManager.GetString("ofvBelarus", resourceCulture);
            }
        }
        
        public static string ofvBelgium {
            get {
                return ResourceManager.GetString("ofvBelgium", resourceCulture);
            }
        }
        
        public static string ofvBosniaAndHerzegovina {
            get {
                return ResourceManager.GetString("ofvBosniaAndHerzegovina", resourceCulture);
            }
        }
        
        public static string ofvBothDBSupplied {
            get {
                return ResourceManager.GetString("ofvBothDBSupplied", resourceCulture);
            }
        }
        
        public static string ofvBothDBSuppliedTwo {
            get {
                return ResourceManager.GetString("ofvBothDBSuppliedTwo", resourceCulture);
            }
        }
        
        public static string ofvBrowse {
            get {
                return ResourceManager.GetString("ofvBrowse", resourceCulture);
            }
        }
        
        public static string ofvBulgaria {
            get {
                return ResourceManager.GetString("ofvBulgaria", resourceCulture);
            }
        }
        
        public static string ofvCancel {
            get {
                return ResourceManager.GetString("ofvCancel", resourceCulture);
            }
        }
        
        public static string ofvCannotConnectDatabase {
            get {
                return ResourceManager.GetString("ofvCannotConnectDatabase", resourceCulture);
            }
        }
        
        public static string ofvCantFindDBFiles {
            get {
                return ResourceManager.GetString("ofvCantFindDBFiles", resourceCulture);
            }
        }
        
        public static string ofvCantFindDBFromInstance {
            get {
                return ResourceManager.GetString("ofvCantFindDBFromInstance", resourceCulture);
            }
        }
        
        public static string ofvCantFindDBFromInstanceTwo {
            get {
                return ResourceManager.GetString("ofvCantFindDBFromInstanceTwo", resourceCulture);
            }
        }
        
        public static string ofvCardConflict {
            get {
                return ResourceManager.GetString("ofvCardConflict", resourceCulture);
            }
        }
        
        public static string ofvCardDataInputIntegrityError {
            get {
                return ResourceManager.GetString("ofvCardDataInputIntegrityError", resourceCulture);
            }
        }
        
        public static string ofvCardDownload {
            get {
                return ResourceManager.GetString("ofvCardDownload", resourceCulture);
            }
        }
        
        public static string ofvCardInsertionWhileDriving {
            get {
                return ResourceManager.GetString("ofvCardInsertionWhileDriving", resourceCulture);
            }
        }
        
        public static string ofvClearSearch {
            get {
                return ResourceManager.GetString("ofvClearSearch", resourceCulture);
            }
        }
        
        public static string ofvClose {
            get {
                return ResourceManager.GetString("ofvClose", resourceCulture);
            }
        }
        
        public static string ofvCommErrExternalGNSS {
            get {
                return ResourceManager.GetString("ofvCommErrExternalGNSS", resourceCulture);
            }
        }
        
        public static string ofvCommErrRemoteGNSS {
            get {
                return ResourceManager.GetString("ofvCommErrRemoteGNSS", resourceCulture);
            }
        }
        
        public static string ofvCompanyCard {
            get {
                return ResourceManager.GetString("ofvCompanyCard", resourceCulture);
            }
        }
        
        public static string ofvConditionFerry {
            get {
                return ResourceManager.GetString("ofvConditionFerry", resourceCulture);
            }
        }
        
        public static string ofvConditionFerryBegin {
            get {
                return ResourceManager.GetString("ofvConditionFerryBegin", resourceCulture);
            }
        }
        
        public static string ofvConfiguration {
            get {
                return ResourceManager.GetString("ofvConfiguration", resourceCulture);
            }
        }
        
        public static string ofvContolDisplay {
            get {
                return ResourceManager.GetString("ofvContolDisplay", resourceCulture);
            }
        }
        
        public static string ofvControlCard {
            get {
                return ResourceManager.GetString("ofvControlCard", resourceCulture);
            }
        }
        
        public static string ofvControlCardDownloaded {
            get {
                return ResourceManager.GetString("ofvControlCardDownloaded", resourceCulture);
            }
        }
        
        public static string ofvControlPrinting {
            get {
                return ResourceManager.GetString("ofvControlPrinting", resourceCulture);
            }
        }
        
        public static string ofvCrew {
            get {
                return ResourceManager.GetString("ofvCrew", resourceCulture);
            }
        }
        
        public static string ofvCroatia {
            get {
                return ResourceManager.GetString("ofvCroatia", resourceCulture);
            }
        }
        
        public static string ofvCyprus {
            get {
                return ResourceManager.GetString("ofvCyprus", resourceCulture);
            }
        }
        
        public static string ofvCzechRepublic {
            get {
                return ResourceManager.GetString("ofvCzechRepublic", resourceCulture);
            }
        }
        
        public static string ofvDatabaseWarning {
            get {
                return ResourceManager.GetString("ofvDatabaseWarning", resourceCulture);
            }
        }
        
        public static string ofvDataMigration {
            get {
                return ResourceManager.GetString("ofvDataMigration", resourceCulture);
            }
        }
        
        public static string ofvDate {
            get {
                return ResourceManager.GetString("ofvDate", resourceCulture);
            }
        }
        
        public static string ofvDateAndTime {
            get {
                return ResourceManager.GetString("ofvDateAndTime", resourceCulture);
            }
        }
        
        public static string ofvDateCreated {
            get {
                return ResourceManager.GetString("ofvDateCreated", resourceCulture);
            }
        }
        
        public static string ofvDates {
            get {
                return ResourceManager.GetString("ofvDates", resourceCulture);
            }
        }
        
        public static string ofvDBSourceNotFound {
            get {
                return ResourceManager.GetString("ofvDBSourceNotFound", resourceCulture);
            }
        }
        
        public static string ofvDBSourceNotFoundTwo {
            get {
                return ResourceManager.GetString("ofvDBSourceNotFoundTwo", resourceCulture);
            }
        }
        
        public static string ofvDeleteUser {
            get {
                return ResourceManager.GetString("ofvDeleteUser", resourceCulture);
            }
        }
        
        public static string ofvDenmark {
            get {
                return ResourceManager.GetString("ofvDenmark", resourceCulture);
            }
        }
        
        public static string ofvDetailedSpeed {
            get {
                return ResourceManager.GetString("ofvDetailedSpeed", resourceCulture);
            }
        }
        
        public static string ofvDetailedSpeed14108 {
            get {
                return ResourceManager.GetString("ofvDetailedSpeed14108", resourceCulture);
            }
        }
        
        public static string ofvDigitalDataTransfer {
            get {
                return ResourceManager.GetString("ofvDigitalDataTransfer", resourceCulture);
            }
        }
        
        public static string ofvDisplayFault {
            get {
                return ResourceManager.GetString("ofvDisplayFault", resourceCulture);
            }
        }
        
        public static string ofvDongleCommunicationError1 {
            get {
                return ResourceManager.GetString("ofvDongleCommunicationError1", resourceCulture);
            }
        }
        
        public static string ofvDongleCommunicationError2 {
            get {
                return ResourceManager.GetString("ofvDongleCommunicationError2", resourceCulture);
            }
        }
        
        public static string ofvDownloadingFault {
            get {
                return ResourceManager.GetString("ofvDownloadingFault", resourceCulture);
            }
        }
        
        public static string ofvDownloadReminderAmber {
            get {
                return ResourceManager.GetString("ofvDownloadReminderAmber", resourceCulture);
            }
        }
        
        public static string ofvDownloadReminderDescriptionCard {
            get {
                return ResourceManager.GetString("ofvDownloadReminderDescriptionCard", resourceCulture);
            }
        }
        
        public static string ofvDownloadReminderDescriptionVU {
            get {
                return ResourceManager.GetString("ofvDownloadReminderDescriptionVU", resourceCulture);
            }
        }
        
        public static string ofvDownloadReminderGreen {
            get {
                return ResourceManager.GetString("ofvDownloadReminderGreen", resourceCulture);
            }
        }
        
        public static string ofvDownloadReminderRed {
            get {
                return ResourceManager.GetString("ofvDownloadReminderRed", resourceCulture);
            }
        }
        
        public static string ofvDrive {
            get {
                return ResourceManager.GetString("ofvDrive", resourceCulture);
            }
        }
        
        public static string ofvDriver {
            get {
                return ResourceManager.GetString("ofvDriver", resourceCulture);
            }
        }
        
        public static string ofvDriverCard {
            get {
                return ResourceManager.GetString("ofvDriverCard", resourceCulture);
            }
        }
        
        public static string ofvDriverForenames {
            get {
                return ResourceManager.GetString("ofvDriverForenames", resourceCulture);
            }
        }
        
        public static string ofvDriverName {
            get {
                return ResourceManager.GetString("ofvDriverName", resourceCulture);
            }
        }
        
        public static string ofvDrivers {
            get {
                return ResourceManager.GetString("ofvDrivers", resourceCulture);
            }
        }
        
        public static string ofvDriverSurname {
            get {
                return ResourceManager.GetString("ofvDriverSurname", resourceCulture);
            }
        }
        
        public static string ofvDrivingWithoutAppropriateCard {
            get {
                return ResourceManager.GetString("ofvDrivingWithoutAppropriateCard", resourceCulture);
            }
        }
        
        public static string ofvEditUser {
            get {
                return ResourceManager.GetString("ofvEditUser", resourceCulture);
            }
        }
        
        public static string ofvEngineSpeedData {
            get {
                return ResourceManager.GetString("ofvEngineSpeedData", resourceCulture);
            }
        }
        
        public static string ofvEquipReserved {
            get {
                return ResourceManager.GetString("ofvEquipReserved", resourceCulture);
            }
        }
        
        public static string ofvError {
            get {
                return ResourceManager.GetString("ofvError", resourceCulture);
            }
        }
        
        public static string ofvErrorActivatingDongle {
            get {
                return ResourceManager.GetString("ofvErrorActivatingDongle", resourceCulture);
            }
        }
        
        public static string ofvErrorCreatingMigrationDB {
            get {
                return ResourceManager.GetString("ofvErrorCreatingMigrationDB", resourceCulture);
            }
        }
        
        public static string ofvErrorCreatingMigrationDBTwo {
            get {
                return ResourceManager.GetString("ofvErrorCreatingMigrationDBTwo", resourceCulture);
            }
        }
        
        public static string ofvErrorGettingDongleStatus {
            get {
                return ResourceManager.GetString("ofvErrorGettingDongleStatus", resourceCulture);
            }
        }
        
        public static string ofvErrorMigrationContactUs {
            get {
                return ResourceManager.GetString("ofvErrorMigrationContactUs", resourceCulture);
            }
        }
        
        public static string ofvErrorOccuredInApplication {
            get {
                return ResourceManager.GetString("ofvErrorOccuredInApplication", resourceCulture);
            }
        }
        
        public static string ofvErrorVerifyingDongle {
            get {
                return ResourceManager.GetString("ofvErrorVerifyingDongle", resourceCulture);
            }
        }
        
        public static string ofvEstonia {
            get {
                return ResourceManager.GetString("ofvEstonia", resourceCulture);
            }
        }
        
        public static string ofvEuropeanCommunity {
            get {
                return ResourceManager.GetString("ofvEuropeanCommunity", resourceCulture);
            }
        }
        
        public static string ofvEventEndTime {
            get {
                return ResourceManager.GetString("ofvEventEndTime", resourceCulture);
            }
        }
        
        public static string ofvEventsAndFaults {
            get {
                return ResourceManager.GetString("ofvEventsAndFaults", resourceCulture);
            }
        }
        
        public static string ofvEventsAndFaultsFooterNew {
            get {
                return ResourceManager.GetString("ofvEventsAndFaultsFooterNew", resourceCulture);
            }
        }
        
        public static string ofvEventStartTime {
            get {
                return ResourceManager.GetString("ofvEventStartTime", resourceCulture);
            }
        }
        
        public static string ofvExit {
            get {
                return ResourceManager.GetString("ofvExit", resourceCulture);
            }
        }
        
        public static string ofvExternalGNSSFacilityCertificateExpired {
            get {
                return ResourceManager.GetString("ofvExternalGNSSFacilityCertificateExpired", resourceCulture);
            }
        }
        
        public static string ofvExtGNSSAuthenFail {
            get {
                return ResourceManager.GetString("ofvExtGNSSAuthenFail", resourceCulture);
            }
        }
        
        public static string ofvExtGNSSReceiver {
            get {
                return ResourceManager.GetString("ofvExtGNSSReceiver", resourceCulture);
            }
        }
        
        public static string ofvFaeroeIslands {
            get {
                return ResourceManager.GetString("ofvFaeroeIslands", resourceCulture);
            }
        }
        
        public static string ofvFaultRecordActive {
            get {
                return ResourceManager.GetString("ofvFaultRecordActive", resourceCulture);
            }
        }
        
        public static string ofvFaultRecordFirst {
            get {
                return ResourceManager.GetString("ofvFaultRecordFirst", resourceCulture);
            }
        }
        
        public static string ofvFaultRecordFiveLongest {
            get {
                return ResourceManager.GetString("ofvFaultRecordFiveLongest", resourceCulture);
            }
        }
        
        public static string ofvFaultRecordFiveSerious {
            get {
                return ResourceManager.GetString("ofvFaultRecordFiveSerious", resourceCulture);
            }
        }
        
        public static string ofvFaultRecordLast {
            get {
                return ResourceManager.GetString("ofvFaultRecordLast", resourceCulture);
            }
        }
        
        public static string ofvFaultRecordLongest {
            get {
                return ResourceManager.GetString("ofvFaultRecordLongest", resourceCulture);
            }
        }
        
        public static string ofvFaultRecordRecent {
            get {
                return ResourceManager.GetString("ofvFaultRecordRecent", resourceCulture);
            }
        }
        
        public static string ofvFaultRecordSerious {
            get {
                return ResourceManager.GetString("ofvFaultRecordSerious", resourceCulture);
            }
        }
        
        public static string ofvFerryTrain {
            get {
                return ResourceManager.GetString("ofvFerryTrain", resourceCulture);
            }
        }
        
        public static string ofvFileName {
            get {
                return ResourceManager.GetString("ofvFileName", resourceCulture);
            }
        }
        
        public static string ofvFinish {
            get {
                return ResourceManager.GetString("ofvFinish", resourceCulture);
            }
        }
        
        public static string ofvFinland {
            get {
                return ResourceManager.GetString("ofvFinland", resourceCulture);
            }
        }
        
        public static string ofvForenames {
            get {
                return ResourceManager.GetString("ofvForenames", resourceCulture);
            }
        }
        
        public static string ofvFrance {
            get {
                return ResourceManager.GetString("ofvFrance", resourceCulture);
            }
        }
        
        public static string ofvGenericErrorCallSupport {
            get {
                return ResourceManager.GetString("ofvGenericErrorCallSupport", resourceCulture);
            }
        }
        
        public static string ofvGeorgia {
            get {
                return ResourceManager.GetString("ofvGeorgia", resourceCulture);
            }
        }
        
        public static string ofvGermany {
            get {
                return ResourceManager.GetString("ofvGermany", resourceCulture);
            }
        }
        
        public static string ofvGreece {
            get {
                return ResourceManager.GetString("ofvGreece", resourceCulture);
            }
        }
        
        public static string ofvGreen {
            get {
                return ResourceManager.GetString("ofvGreen", resourceCulture);
            }
        }
        
        public static string ofvHardwareSabotage {
            get {
                return ResourceManager.GetString("ofvHardwareSabotage", resourceCulture);
            }
        }
        
        public static string ofvHideDetails {
            get {
                return ResourceManager.GetString("ofvHideDetails", resourceCulture);
            }
        }
        
        public static string ofvHungary {
            get {
                return ResourceManager.GetString("ofvHungary", resourceCulture);
            }
        }
        
        public static string ofvIceland {
            get {
                return ResourceManager.GetString("ofvIceland", resourceCulture);
            }
        }
        
        public static string ofvIdentification {
            get {
                return ResourceManager.GetString("ofvIdentification", resourceCulture);
            }
        }
        
        public static string ofvIncludeSubFolders {
            get {
                return ResourceManager.GetString("ofvIncludeSubFolders", resourceCulture);
            }
        }
        
        public static string ofvInitialising {
            get {
                return ResourceManager.GetString("ofvInitialising", resourceCulture);
            }
        }
        
        public static string ofvInsertionOfNonValidCard {
            get {
                return ResourceManager.GetString("ofvInsertionOfNonValidCard", resourceCulture);
            }
        }
        
        public static string ofvInstallation {
            get {
                return ResourceManager.GetString("ofvInstallation", resourceCulture);
            }
        }
        
        public static string ofvInstallationStopped {
            get {
                return ResourceManager.GetString("ofvInstallationStopped", resourceCulture);
            }
        }
        
        public static string ofvInstalledComponents {
            get {
                return ResourceManager.GetString("ofvInstalledComponents", resourceCulture);
            }
        }
        
        public static string ofvInstallerOptions {
            get {
                return ResourceManager.GetString("ofvInstallerOptions", resourceCulture);
            }
        }
        
        public static string ofvInstallingComponentsProgress {
            get {
                return ResourceManager.GetString("ofvInstallingComponentsProgress", resourceCulture);
            }
        }
        
        public static string ofvInstallingComponentsProgressClickNext {
            get {
                return ResourceManager.GetString("ofvInstallingComponentsProgressClickNext", resourceCulture);
            }
        }
        
        public static string ofvInstanceNotFound {
            get {
                return ResourceManager.GetString("ofvInstanceNotFound", resourceCulture);
            }
        }
        
        public static string ofvInstAppUpgradeCheckDBInstalled {
            get {
                return ResourceManager.GetString("ofvInstAppUpgradeCheckDBInstalled", resourceCulture);
            }
        }
        
        public static string ofvInstAppUpgradeCurLocation {
            get {
                return ResourceManager.GetString("ofvInstAppUpgradeCurLocation", resourceCulture);
            }
        }
        
        public static string ofvInstAppUpgradeDetected {
            get {
                return ResourceManager.GetString("ofvInstAppUpgradeDetected", resourceCulture);
            }
        }
        
        public static string ofvInstAppUpgradePressNext {
            get {
                return ResourceManager.GetString("ofvInstAppUpgradePressNext", resourceCulture);
            }
        }
        
        public static string ofvInternalDataTransferError {
            get {
                return ResourceManager.GetString("ofvInternalDataTransferError", resourceCulture);
            }
        }
        
        public static string ofvIntGNSSReceiver {
            get {
                return ResourceManager.GetString("ofvIntGNSSReceiver", resourceCulture);
            }
        }
        
        public static string ofvInvalidDigitalSignature {
            get {
                return ResourceManager.GetString("ofvInvalidDigitalSignature", resourceCulture);
            }
        }
        
        public static string ofvInvalidSerialNum {
            get {
                return ResourceManager.GetString("ofvInvalidSerialNum", resourceCulture);
            }
        }
        
        public static string ofvIreland {
            get {
                return ResourceManager.GetString("ofvIreland", resourceCulture);
            }
        }
        
        public static string ofvItaly {
            get {
                return ResourceManager.GetString("ofvItaly", resourceCulture);
            }
        }
        
        public static string ofvITSinterface {
            get {
                return ResourceManager.GetString("ofvITSinterface", resourceCulture);
            }
        }
        
        public static string ofvKazakhstan {
            get {
                return ResourceManager.GetString("ofvKazakhstan", resourceCulture);
            }
        }
        
        public static string ofvLastCardSessionNotCorrectlyClosed {
            get {
                return ResourceManager.GetString("ofvLastCardSessionNotCorrectlyClosed", resourceCulture);
            }
        }
        
        public static string ofvLatvia {
            get {
                return ResourceManager.GetString("ofvLatvia", resourceCulture);
            }
        }
        
        public static string ofvLaunch {
            get {
                return ResourceManager.GetString("ofvLaunch", resourceCulture);
            }
        }
        
        public static string ofvLicence {
            get {
                return ResourceManager.GetString("ofvLicence", resourceCulture);
            }
        }
        
        public static string ofvLiechtenstein {
            get {
                return ResourceManager.GetString("ofvLiechtenstein", resourceCulture);
            }
        }
        
        public static string ofvLithuania {
            get {
                return ResourceManager.GetString("ofvLithuania", resourceCulture);
            }
        }
        
        public static string ofvLogin {
            get {
                return ResourceManager.GetString("ofvLogin", resourceCulture);
            }
        }
        
        public static string ofvLogout {
            get {
                return ResourceManager.GetString("ofvLogout", resourceCulture);
            }
        }
        
        public static string ofvLuxembourg {
            get {
                return ResourceManager.GetString("ofvLuxembourg", resourceCulture);
            }
        }
        
        public static string ofvMacedonia {
            get {
                return ResourceManager.GetString("ofvMacedonia", resourceCulture);
            }
        }
        
        public static string ofvMalta {
            get {
                return ResourceManager.GetString("ofvMalta", resourceCulture);
            }
        }
        
        public static string ofvManualEntries {
            get {
                return ResourceManager.GetString("ofvManualEntries", resourceCulture);
            }
        }
        
        public static string ofvManualEntry {
            get {
                return ResourceManager.GetString("ofvManualEntry", resourceCulture);
            }
        }
        
        public static string ofvManufacturerReservedValue {
            get {
                return ResourceManager.GetString("ofvManufacturerReservedValue", resourceCulture);
            }
        }
        
        public static string ofvManufacturingCard {
            get {
                return ResourceManager.GetString("ofvManufacturingCard", resourceCulture);
            }
        }
        
        public static string ofvMaxSpeed {
            get {
                return ResourceManager.GetString("ofvMaxSpeed", resourceCulture);
            }
        }
        
        public static string ofvMigrationCancellationConfirm {
            get {
                return ResourceManager.GetString("ofvMigrationCancellationConfirm", resourceCulture);
            }
        }
        
        public static string ofvMigrationDigitalFileProgress {
            get {
                return ResourceManager.GetString("ofvMigrationDigitalFileProgress", resourceCulture);
            }
        }
        
        public static string ofvMigrationIssue {
            get {
                return ResourceManager.GetString("ofvMigrationIssue", resourceCulture);
            }
        }
        
        public static string ofvMigrationIssueTwo {
            get {
                return ResourceManager.GetString("ofvMigrationIssueTwo", resourceCulture);
            }
        }
        
        public static string ofvMigrationPercentage {
            get {
                return ResourceManager.GetString("ofvMigrationPercentage", resourceCulture);
            }
        }
        
        public static string ofvMigratorDesktop {
            get {
                return ResourceManager.GetString("ofvMigratorDesktop", resourceCulture);
            }
        }
        
        public static string ofvMinutes {
            get {
                return ResourceManager.GetString("ofvMinutes", resourceCulture);
            }
        }
        
        public static string ofvMonaco {
            get {
                return ResourceManager.GetString("ofvMonaco", resourceCulture);
            }
        }
        
        public static string ofvMoreThanOneTool {
            get {
                return ResourceManager.GetString("ofvMoreThanOneTool", resourceCulture);
            }
        }
        
        public static string ofvMotionDataError {
            get {
                return ResourceManager.GetString("ofvMotionDataError", resourceCulture);
            }
        }
        
        public static string ofvMotionSensor {
            get {
                return ResourceManager.GetString("ofvMotionSensor", resourceCulture);
            }
        }
        
        public static string ofvMotionSensorAuthenticationFailure {
            get {
                return ResourceManager.GetString("ofvMotionSensorAuthenticationFailure", resourceCulture);
            }
        }
        
        public static string ofvMultipleSpecialDownloadFile {
            get {
                return ResourceManager.GetString("ofvMultipleSpecialDownloadFile", resourceCulture);
            }
        }
        
        public static string ofvNationNoInformation {
            get {
                return ResourceManager.GetString("ofvNationNoInformation", resourceCulture);
            }
        }
        
        public static string ofvNationRFU {
            get {
                return ResourceManager.GetString("ofvNationRFU", resourceCulture);
            }
        }
        
        public static string ofvNetherlands {
            get {
                return ResourceManager.GetString("ofvNetherlands", resourceCulture);
            }
        }
        
        public static string ofvNew {
            get {
                return ResourceManager.GetString("ofvNew", resourceCulture);
            }
        }
        
        public static string ofvNext {
            get {
                return ResourceManager.GetString("ofvNext", resourceCulture);
            }
        }
        
        public static string ofvNo {
            get {
                return ResourceManager.GetString("ofvNo", resourceCulture);
            }
        }
        
        public static string ofvNoCancelMigration {
            get {
                return ResourceManager.GetString("ofvNoCancelMigration", resourceCulture);
            }
        }
        
        public static string ofvNoDataToShow {
            get {
                return ResourceManager.GetString("ofvNoDataToShow", resourceCulture);
            }
        }
        
        public static string ofvNoFurtherDetails {
            get {
                return ResourceManager.GetString("ofvNoFurtherDetails", resourceCulture);
            }
        }
        
        public static string ofvNone {
            get {
                return ResourceManager.GetString("ofvNone", resourceCulture);
            }
        }
        
        public static string ofvNone20068 {
            get {
                return ResourceManager.GetString("ofvNone20068", resourceCulture);
            }
        }
        
        public static string ofvNorway {
            get {
                return ResourceManager.GetString("ofvNorway", resourceCulture);
            }
        }
        
        public static string ofvNotes {
            get {
                return ResourceManager.GetString("ofvNotes", resourceCulture);
            }
        }
        
        public static string ofvOK {
            get {
                return ResourceManager.GetString("ofvOK", resourceCulture);
            }
        }
        
        public static string ofvOpen {
            get {
                return ResourceManager.GetString("ofvOpen", resourceCulture);
            }
        }
        
        public static string ofvDradavikDownloadTool {
            get {
                return ResourceManager.GetString("ofvDradavikDownloadTool", resourceCulture);
            }
        }
        
        public static string ofvOverlap {
            get {
                return ResourceManager.GetString("ofvOverlap", resourceCulture);
            }
        }
        
        public static string ofvOverlaps {
            get {
                return ResourceManager.GetString("ofvOverlaps", resourceCulture);
            }
        }
    }
}
