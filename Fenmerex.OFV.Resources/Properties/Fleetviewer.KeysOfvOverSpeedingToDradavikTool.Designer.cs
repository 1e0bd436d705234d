namespace Fenmerex.OFV.Resources.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Fleetviewer {
        
        public static string ofvOverSpeeding {
            get {
                return ResourceManager.GetString("ofvOverSpeeding", resourceCulture);
            }
        }
        
        public static string ofvPageNumber {
            get {
                return ResourceManager.GetString("ofvPageNumber", resourceCulture);
            }
        }
        
        public static string ofvPassword {
            get {
                return ResourceManager.GetString("ofvPassword", resourceCulture);
            }
        }
        
        public static string ofvPassword13003 {
            get {
                return ResourceManager.GetString("ofvPassword13003", resourceCulture);
            }
        }
        
        public static string ofvPasswordPrompt {
            get {
                return ResourceManager.GetString("ofvPasswordPrompt", resourceCulture);
            }
        }
        
        public static string ofvPleaseSelectaDate {
            get {
                return ResourceManager.GetString("ofvPleaseSelectaDate", resourceCulture);
            }
        }
        
        public static string ofvPleaseSelectaDriver {
            get {
                return ResourceManager.GetString("ofvPleaseSelectaDriver", resourceCulture);
            }
        }
        
        public static string ofvPleaseSelectaVehicle {
            get {
                return ResourceManager.GetString("ofvPleaseSelectaVehicle", resourceCulture);
            }
        }
        
        public static string ofvPleaseSupplyDBSource {
            get {
                return ResourceManager.GetString("ofvPleaseSupplyDBSource", resourceCulture);
            }
        }
        
        public static string ofvPleaseSupplyDBSourceTwo {
            get {
                return ResourceManager.GetString("ofvPleaseSupplyDBSourceTwo", resourceCulture);
            }
        }
        
        public static string ofvPoland {
            get {
                return ResourceManager.GetString("ofvPoland", resourceCulture);
            }
        }
        
        public static string ofvPortugal {
            get {
                return ResourceManager.GetString("ofvPortugal", resourceCulture);
            }
        }
        
        public static string ofvPowerSupplyInterruption {
            get {
                return ResourceManager.GetString("ofvPowerSupplyInterruption", resourceCulture);
            }
        }
        
        public static string ofvPrint {
            get {
                return ResourceManager.GetString("ofvPrint", resourceCulture);
            }
        }
        
        public static string ofvPrintAll {
            get {
                return ResourceManager.GetString("ofvPrintAll", resourceCulture);
            }
        }
        
        public static string ofvPrinterFault {
            get {
                return ResourceManager.GetString("ofvPrinterFault", resourceCulture);
            }
        }
        
        public static string ofvRed {
            get {
                return ResourceManager.GetString("ofvRed", resourceCulture);
            }
        }
        
        public static string ofvRemoteCommFacility {
            get {
                return ResourceManager.GetString("ofvRemoteCommFacility", resourceCulture);
            }
        }
        
        public static string ofvRepublicOfMoldova {
            get {
                return ResourceManager.GetString("ofvRepublicOfMoldova", resourceCulture);
            }
        }
        
        public static string ofvRest {
            get {
                return ResourceManager.GetString("ofvRest", resourceCulture);
            }
        }
        
        public static string ofvRestOfEurope {
            get {
                return ResourceManager.GetString("ofvRestOfEurope", resourceCulture);
            }
        }
        
        public static string ofvRomania {
            get {
                return ResourceManager.GetString("ofvRomania", resourceCulture);
            }
        }
        
        public static string ofvrptAmberWarning {
            get {
                return ResourceManager.GetString("ofvrptAmberWarning", resourceCulture);
            }
        }
        
        public static string ofvrptAvgSpeed {
            get {
                return ResourceManager.GetString("ofvrptAvgSpeed", resourceCulture);
            }
        }
        
        public static string ofvrptBackToParentReport {
            get {
                return ResourceManager.GetString("ofvrptBackToParentReport", resourceCulture);
            }
        }
        
        public static string ofvrptCardDownloadReminder {
            get {
                return ResourceManager.GetString("ofvrptCardDownloadReminder", resourceCulture);
            }
        }
        
        public static string ofvrptCardInsertionAndExtractionTimes {
            get {
                return ResourceManager.GetString("ofvrptCardInsertionAndExtractionTimes", resourceCulture);
            }
        }
        
        public static string ofvrptCardInsertionTime {
            get {
                return ResourceManager.GetString("ofvrptCardInsertionTime", resourceCulture);
            }
        }
        
        public static string ofvrptCardNumber {
            get {
                return ResourceManager.GetString("ofvrptCardNumber", resourceCulture);
            }
        }
        
        public static string ofvrptCardOK {
            get {
                return ResourceManager.GetString("ofvrptCardOK", resourceCulture);
            }
        }
        
        public static string ofvrptCardWithdrawalTime {
            get {
                return ResourceManager.GetString("ofvrptCardWithdrawalTime", resourceCulture);
            }
        }
        
        public static string ofvrptDate {
            get {
                return ResourceManager.GetString("ofvrptDate", resourceCulture);
            }
        }
        
        public static string ofvrptDetailed {
            get {
                return ResourceManager.GetString("ofvrptDetailed", resourceCulture);
            }
        }
        
        public static string ofvrptDetailedDriverDistanceReport {
            get {
                return ResourceManager.GetString("ofvrptDetailedDriverDistanceReport", resourceCulture);
            }
        }
        
        public static string ofvrptDetailedVehicleDistanceReport {
            get {
                return ResourceManager.GetString("ofvrptDetailedVehicleDistanceReport", resourceCulture);
            }
        }
        
        public static string ofvrptDetailedVehicleDistanceReportMidnightValues {
            get {
                return ResourceManager.GetString("ofvrptDetailedVehicleDistanceReportMidnightValues", resourceCulture);
            }
        }
        
        public static string ofvrptDetailedVehicleDistanceReportShort {
            get {
                return ResourceManager.GetString("ofvrptDetailedVehicleDistanceReportShort", resourceCulture);
            }
        }
        
        public static string ofvrptDistanceTravelled {
            get {
                return ResourceManager.GetString("ofvrptDistanceTravelled", resourceCulture);
            }
        }
        
        public static string ofvrptDownload {
            get {
                return ResourceManager.GetString("ofvrptDownload", resourceCulture);
            }
        }
        
        public static string ofvrptDownloadDate {
            get {
                return ResourceManager.GetString("ofvrptDownloadDate", resourceCulture);
            }
        }
        
        public static string ofvrptDownloadDetails {
            get {
                return ResourceManager.GetString("ofvrptDownloadDetails", resourceCulture);
            }
        }
        
        public static string ofvrptDriverActivityTotalsReport {
            get {
                return ResourceManager.GetString("ofvrptDriverActivityTotalsReport", resourceCulture);
            }
        }
        
        public static string ofvrptDriverCardNumber {
            get {
                return ResourceManager.GetString("ofvrptDriverCardNumber", resourceCulture);
            }
        }
        
        public static string ofvrptDriverDetails {
            get {
                return ResourceManager.GetString("ofvrptDriverDetails", resourceCulture);
            }
        }
        
        public static string ofvrptDriverForenames {
            get {
                return ResourceManager.GetString("ofvrptDriverForenames", resourceCulture);
            }
        }
        
        public static string ofvrptDriverName {
            get {
                return ResourceManager.GetString("ofvrptDriverName", resourceCulture);
            }
        }
        
        public static string ofvrptDriverSurname {
            get {
                return ResourceManager.GetString("ofvrptDriverSurname", resourceCulture);
            }
        }
        
        public static string ofvrptehicleRegistration {
            get {
                return ResourceManager.GetString("ofvrptehicleRegistration", resourceCulture);
            }
        }
        
        public static string ofvrptEndOdometerValue {
            get {
                return ResourceManager.GetString("ofvrptEndOdometerValue", resourceCulture);
            }
        }
        
        public static string ofvrptEndTime {
            get {
                return ResourceManager.GetString("ofvrptEndTime", resourceCulture);
            }
        }
        
        public static string ofvrptEventsAndFaults {
            get {
                return ResourceManager.GetString("ofvrptEventsAndFaults", resourceCulture);
            }
        }
        
        public static string ofvrptEventsandFaultsDates {
            get {
                return ResourceManager.GetString("ofvrptEventsandFaultsDates", resourceCulture);
            }
        }
        
        public static string ofvrptEventsAndFaultsFooter {
            get {
                return ResourceManager.GetString("ofvrptEventsAndFaultsFooter", resourceCulture);
            }
        }
        
        public static string ofvrptFourAndAHalfDriveWarningReport {
            get {
                return ResourceManager.GetString("ofvrptFourAndAHalfDriveWarningReport", resourceCulture);
            }
        }
        
        public static string ofvrptFourAndHalfAttention {
            get {
                return ResourceManager.GetString("ofvrptFourAndHalfAttention", resourceCulture);
            }
        }
        
        public static string ofvrptFourAndHalfInfringement {
            get {
                return ResourceManager.GetString("ofvrptFourAndHalfInfringement", resourceCulture);
            }
        }
        
        public static string ofvrptFourAndHalfWarnings {
            get {
                return ResourceManager.GetString("ofvrptFourAndHalfWarnings", resourceCulture);
            }
        }
        
        public static string ofvrptInvalid_Digital_Signatures {
            get {
                return ResourceManager.GetString("ofvrptInvalid Digital Signatures", resourceCulture);
            }
        }
        
        public static string ofvrptInvalidDigitalSignatures {
            get {
                return ResourceManager.GetString("ofvrptInvalidDigitalSignatures", resourceCulture);
            }
        }
        
        public static string ofvrptKey {
            get {
                return ResourceManager.GetString("ofvrptKey", resourceCulture);
            }
        }
        
        public static string ofvrptLastDownload {
            get {
                return ResourceManager.GetString("ofvrptLastDownload", resourceCulture);
            }
        }
        
        public static string ofvrptMaxSpeed {
            get {
                return ResourceManager.GetString("ofvrptMaxSpeed", resourceCulture);
            }
        }
        
        public static string ofvrptMidnightEndOdometerValue {
            get {
                return ResourceManager.GetString("ofvrptMidnightEndOdometerValue", resourceCulture);
            }
        }
        
        public static string ofvrptMidnightOdometerValue {
            get {
                return ResourceManager.GetString("ofvrptMidnightOdometerValue", resourceCulture);
            }
        }
        
        public static string ofvrptMidnightValues {
            get {
                return ResourceManager.GetString("ofvrptMidnightValues", resourceCulture);
            }
        }
        
        public static string ofvrptMissingCardDownloads {
            get {
                return ResourceManager.GetString("ofvrptMissingCardDownloads", resourceCulture);
            }
        }
        
        public static string ofvrptMissingCardDownloadsSummary {
            get {
                return ResourceManager.GetString("ofvrptMissingCardDownloadsSummary", resourceCulture);
            }
        }
        
        public static string ofvrptMissingVUDownloads {
            get {
                return ResourceManager.GetString("ofvrptMissingVUDownloads", resourceCulture);
            }
        }
        
        public static string ofvrptMissingVUDownloadsSummary {
            get {
                return ResourceManager.GetString("ofvrptMissingVUDownloadsSummary", resourceCulture);
            }
        }
        
        public static string ofvrptMissingVUDownloadSummary {
            get {
                return ResourceManager.GetString("ofvrptMissingVUDownloadSummary", resourceCulture);
            }
        }
        
        public static string ofvrptNoOfDays {
            get {
                return ResourceManager.GetString("ofvrptNoOfDays", resourceCulture);
            }
        }
        
        public static string ofvrptNotes {
            get {
                return ResourceManager.GetString("ofvrptNotes", resourceCulture);
            }
        }
        
        public static string ofvrptNoteVehicleUnitOdometerAmended {
            get {
                return ResourceManager.GetString("ofvrptNoteVehicleUnitOdometerAmended", resourceCulture);
            }
        }
        
        public static string ofvrptNumberMinutesDriveOver {
            get {
                return ResourceManager.GetString("ofvrptNumberMinutesDriveOver", resourceCulture);
            }
        }
        
        public static string ofvrptNumberMissingActivities {
            get {
                return ResourceManager.GetString("ofvrptNumberMissingActivities", resourceCulture);
            }
        }
        
        public static string ofvrptNumberOfDaysSinceLastDownload {
            get {
                return ResourceManager.GetString("ofvrptNumberOfDaysSinceLastDownload", resourceCulture);
            }
        }
        
        public static string ofvrptNumberOfOverlaps {
            get {
                return ResourceManager.GetString("ofvrptNumberOfOverlaps", resourceCulture);
            }
        }
        
        public static string ofvrptOverspeedEvents {
            get {
                return ResourceManager.GetString("ofvrptOverspeedEvents", resourceCulture);
            }
        }
        
        public static string ofvrptOverspeedEventsDates {
            get {
                return ResourceManager.GetString("ofvrptOverspeedEventsDates", resourceCulture);
            }
        }
        
        public static string ofvrptRedWarning {
            get {
                return ResourceManager.GetString("ofvrptRedWarning", resourceCulture);
            }
        }
        
        public static string ofvrptRegistrationNumber {
            get {
                return ResourceManager.GetString("ofvrptRegistrationNumber", resourceCulture);
            }
        }
        
        public static string ofvrptSinceLast {
            get {
                return ResourceManager.GetString("ofvrptSinceLast", resourceCulture);
            }
        }
        
        public static string ofvrptStartOdometerValue {
            get {
                return ResourceManager.GetString("ofvrptStartOdometerValue", resourceCulture);
            }
        }
        
        public static string ofvrptStartTime {
            get {
                return ResourceManager.GetString("ofvrptStartTime", resourceCulture);
            }
        }
        
        public static string ofvrptStatus {
            get {
                return ResourceManager.GetString("ofvrptStatus", resourceCulture);
            }
        }
        
        public static string ofvrptSummary {
            get {
                return ResourceManager.GetString("ofvrptSummary", resourceCulture);
            }
        }
        
        public static string ofvrptSummaryDriverDistance {
            get {
                return ResourceManager.GetString("ofvrptSummaryDriverDistance", resourceCulture);
            }
        }
        
        public static string ofvrptSummaryVehicleDistance {
            get {
                return ResourceManager.GetString("ofvrptSummaryVehicleDistance", resourceCulture);
            }
        }
        
        public static string ofvrptSummaryVehicleDistanceReport {
            get {
                return ResourceManager.GetString("ofvrptSummaryVehicleDistanceReport", resourceCulture);
            }
        }
        
        public static string ofvrptSummaryVehicleDistanceReportMidnightValues {
            get {
                return ResourceManager.GetString("ofvrptSummaryVehicleDistanceReportMidnightValues", resourceCulture);
            }
        }
        
        public static string ofvrptTime {
            get {
                return ResourceManager.GetString("ofvrptTime", resourceCulture);
            }
        }
        
        public static string ofvrptTotalDistanceTravelled {
            get {
                return ResourceManager.GetString("ofvrptTotalDistanceTravelled", resourceCulture);
            }
        }
        
        public static string ofvrptTotalDistanceTravelledTable {
            get {
                return ResourceManager.GetString("ofvrptTotalDistanceTravelledTable", resourceCulture);
            }
        }
        
        public static string ofvrptTotalDrive {
            get {
                return ResourceManager.GetString("ofvrptTotalDrive", resourceCulture);
            }
        }
        
        public static string ofvrptTotalOtherWork {
            get {
                return ResourceManager.GetString("ofvrptTotalOtherWork", resourceCulture);
            }
        }
        
        public static string ofvrptTotalPOA {
            get {
                return ResourceManager.GetString("ofvrptTotalPOA", resourceCulture);
            }
        }
        
        public static string ofvrptTotalRest {
            get {
                return ResourceManager.GetString("ofvrptTotalRest", resourceCulture);
            }
        }
        
        public static string ofvrptType {
            get {
                return ResourceManager.GetString("ofvrptType", resourceCulture);
            }
        }
        
        public static string ofvrptUser {
            get {
                return ResourceManager.GetString("ofvrptUser", resourceCulture);
            }
        }
        
        public static string ofvrptUTC {
            get {
                return ResourceManager.GetString("ofvrptUTC", resourceCulture);
            }
        }
        
        public static string ofvrptVehicleDistanceReport {
            get {
                return ResourceManager.GetString("ofvrptVehicleDistanceReport", resourceCulture);
            }
        }
        
        public static string ofvrptVehicleReg {
            get {
                return ResourceManager.GetString("ofvrptVehicleReg", resourceCulture);
            }
        }
        
        public static string ofvrptVehicleRegistration {
            get {
                return ResourceManager.GetString("ofvrptVehicleRegistration", resourceCulture);
            }
        }
        
        public static string ofvrptVehicleUnitOK {
            get {
                return ResourceManager.GetString("ofvrptVehicleUnitOK", resourceCulture);
            }
        }
        
        public static string ofvrptVuDownloadReminder {
            get {
                return ResourceManager.GetString("ofvrptVuDownloadReminder", resourceCulture);
            }
        }
        
        public static string ofvRussianFederation {
            get {
                return ResourceManager.GetString("ofvRussianFederation", resourceCulture);
            }
        }
        
        public static string ofvSanMarino {
            get {
                return ResourceManager.GetString("ofvSanMarino", resourceCulture);
            }
        }
        
        public static string ofvSave {
            get {
                return ResourceManager.GetString("ofvSave", resourceCulture);
            }
        }
        
        public static string ofvSearch {
            get {
                return ResourceManager.GetString("ofvSearch", resourceCulture);
            }
        }
        
        public static string ofvSelect {
            get {
                return ResourceManager.GetString("ofvSelect", resourceCulture);
            }
        }
        
        public static string ofvSensorFault {
            get {
                return ResourceManager.GetString("ofvSensorFault", resourceCulture);
            }
        }
        
        public static string ofvServer {
            get {
                return ResourceManager.GetString("ofvServer", resourceCulture);
            }
        }
        
        public static string ofvServerLocation {
            get {
                return ResourceManager.GetString("ofvServerLocation", resourceCulture);
            }
        }
        
        public static string ofvShowDetails {
            get {
                return ResourceManager.GetString("ofvShowDetails", resourceCulture);
            }
        }
        
        public static string ofvSlovakia {
            get {
                return ResourceManager.GetString("ofvSlovakia", resourceCulture);
            }
        }
        
        public static string ofvSlovenia {
            get {
                return ResourceManager.GetString("ofvSlovenia", resourceCulture);
            }
        }
        
        public static string ofvSmartCardFailImp {
            get {
                return ResourceManager.GetString("ofvSmartCardFailImp", resourceCulture);
            }
        }
        
        public static string ofvSmartCardFailSigs {
            get {
                return ResourceManager.GetString("ofvSmartCardFailSigs", resourceCulture);
            }
        }
        
        public static string ofvSmartCardReader {
            get {
                return ResourceManager.GetString("ofvSmartCardReader", resourceCulture);
            }
        }
        
        public static string ofvSourceDatabase {
            get {
                return ResourceManager.GetString("ofvSourceDatabase", resourceCulture);
            }
        }
        
        public static string ofvSpain {
            get {
                return ResourceManager.GetString("ofvSpain", resourceCulture);
            }
        }
        
        public static string ofvSpdViewer1hr {
            get {
                return ResourceManager.GetString("ofvSpdViewer1hr", resourceCulture);
            }
        }
        
        public static string ofvSpdViewer24hr {
            get {
                return ResourceManager.GetString("ofvSpdViewer24hr", resourceCulture);
            }
        }
        
        public static string ofvSpdViewer5min {
            get {
                return ResourceManager.GetString("ofvSpdViewer5min", resourceCulture);
            }
        }
        
        public static string ofvSpeedData {
            get {
                return ResourceManager.GetString("ofvSpeedData", resourceCulture);
            }
        }
        
        public static string ofvSpeedRecord {
            get {
                return ResourceManager.GetString("ofvSpeedRecord", resourceCulture);
            }
        }
        
        public static string ofvSpeedRecordDateTime {
            get {
                return ResourceManager.GetString("ofvSpeedRecordDateTime", resourceCulture);
            }
        }
        
        public static string ofvSpeedsPerSecond {
            get {
                return ResourceManager.GetString("ofvSpeedsPerSecond", resourceCulture);
            }
        }
        
        public static string ofvStart {
            get {
                return ResourceManager.GetString("ofvStart", resourceCulture);
            }
        }
        
        public static string ofvStartupTitle {
            get {
                return ResourceManager.GetString("ofvStartupTitle", resourceCulture);
            }
        }
        
        public static string ofvStartupWelcomeNew {
            get {
                return ResourceManager.GetString("ofvStartupWelcomeNew", resourceCulture);
            }
        }
        
        public static string ofvStartupWelcomeUpgrade {
            get {
                return ResourceManager.GetString("ofvStartupWelcomeUpgrade", resourceCulture);
            }
        }
        
        public static string ofvStoredDataIntegrityError {
            get {
                return ResourceManager.GetString("ofvStoredDataIntegrityError", resourceCulture);
            }
        }
        
        public static string ofvStoredUserDataIntegrityError {
            get {
                return ResourceManager.GetString("ofvStoredUserDataIntegrityError", resourceCulture);
            }
        }
        
        public static string ofvSupportContactNumber {
            get {
                return ResourceManager.GetString("ofvSupportContactNumber", resourceCulture);
            }
        }
        
        public static string ofvSurname {
            get {
                return ResourceManager.GetString("ofvSurname", resourceCulture);
            }
        }
        
        public static string ofvSweden {
            get {
                return ResourceManager.GetString("ofvSweden", resourceCulture);
            }
        }
        
        public static string ofvSwitzerland {
            get {
                return ResourceManager.GetString("ofvSwitzerland", resourceCulture);
            }
        }
        
        public static string ofvTachographCardAuthenticationFailure {
            get {
                return ResourceManager.GetString("ofvTachographCardAuthenticationFailure", resourceCulture);
            }
        }
        
        public static string ofvTamperGNSS {
            get {
                return ResourceManager.GetString("ofvTamperGNSS", resourceCulture);
            }
        }
        
        public static string ofvTechnicalData {
            get {
                return ResourceManager.GetString("ofvTechnicalData", resourceCulture);
            }
        }
        
        public static string ofvTimeConflictGNSSvVUClock {
            get {
                return ResourceManager.GetString("ofvTimeConflictGNSSvVUClock", resourceCulture);
            }
        }
        
        public static string ofvTimeOverlap {
            get {
                return ResourceManager.GetString("ofvTimeOverlap", resourceCulture);
            }
        }
        
        public static string ofvTitleIssuesImporting {
            get {
                return ResourceManager.GetString("ofvTitleIssuesImporting", resourceCulture);
            }
        }
        
        public static string ofvTotalDrive {
            get {
                return ResourceManager.GetString("ofvTotalDrive", resourceCulture);
            }
        }
        
        public static string ofvTotalRest {
            get {
                return ResourceManager.GetString("ofvTotalRest", resourceCulture);
            }
        }
        
        public static string ofvTotaPOA {
            get {
                return ResourceManager.GetString("ofvTotaPOA", resourceCulture);
            }
        }
        
        public static string ofvTurkey {
            get {
                return ResourceManager.GetString("ofvTurkey", resourceCulture);
            }
        }
        
        public static string ofvTurkmenistan {
            get {
                return ResourceManager.GetString("ofvTurkmenistan", resourceCulture);
            }
        }
        
        public static string ofvUkraine {
            get {
                return ResourceManager.GetString("ofvUkraine", resourceCulture);
            }
        }
        
        public static string ofvUnauthorisedCaseOpening {
            get {
                return ResourceManager.GetString("ofvUnauthorisedCaseOpening", resourceCulture);
            }
        }
        
        public static string ofvUnauthorisedChangeOfMotionSensor {
            get {
                return ResourceManager.GetString("ofvUnauthorisedChangeOfMotionSensor", resourceCulture);
            }
        }
        
        public static string ofvUnitedKingdom {
            get {
                return ResourceManager.GetString("ofvUnitedKingdom", resourceCulture);
            }
        }
        
        public static string ofvUnknown {
            get {
                return ResourceManager.GetString("ofvUnknown", resourceCulture);
            }
        }
        
        public static string ofvUser {
            get {
                return ResourceManager.GetString("ofvUser", resourceCulture);
            }
        }
        
        public static string ofvUserName {
            get {
                return ResourceManager.GetString("ofvUserName", resourceCulture);
            }
        }
        
        public static string ofvUsername15012 {
            get {
                return ResourceManager.GetString("ofvUsername15012", resourceCulture);
            }
        }
        
        public static string ofvUsernamePrompt {
            get {
                return ResourceManager.GetString("ofvUsernamePrompt", resourceCulture);
            }
        }
        
        public static string ofvVaticanCity {
            get {
                return ResourceManager.GetString("ofvVaticanCity", resourceCulture);
            }
        }
        
        public static string ofvVehicle {
            get {
                return ResourceManager.GetString("ofvVehicle", resourceCulture);
            }
        }
        
        public static string ofvVehicleMotionConflict {
            get {
                return ResourceManager.GetString("ofvVehicleMotionConflict", resourceCulture);
            }
        }
        
        public static string ofvVehicleNation {
            get {
                return ResourceManager.GetString("ofvVehicleNation", resourceCulture);
            }
        }
        
        public static string ofvVehicleRegistration {
            get {
                return ResourceManager.GetString("ofvVehicleRegistration", resourceCulture);
            }
        }
        
        public static string ofvVehicleRegistrationNumber {
            get {
                return ResourceManager.GetString("ofvVehicleRegistrationNumber", resourceCulture);
            }
        }
        
        public static string ofvVehicles {
            get {
                return ResourceManager.GetString("ofvVehicles", resourceCulture);
            }
        }
        
        public static string ofvVehicleSpeedData {
            get {
                return ResourceManager.GetString("ofvVehicleSpeedData", resourceCulture);
            }
        }
        
        public static string ofvVehicleUnit {
            get {
                return ResourceManager.GetString("ofvVehicleUnit", resourceCulture);
            }
        }
        
        public static string ofvVehSpdDetails {
            get {
                return ResourceManager.GetString("ofvVehSpdDetails", resourceCulture);
            }
        }
        
        public static string ofvVersionNumber {
            get {
                return ResourceManager.GetString("ofvVersionNumber", resourceCulture);
            }
        }
        
        public static string ofvVIN {
            get {
                return ResourceManager.GetString("ofvVIN", resourceCulture);
            }
        }
        
        public static string ofvVRN {
            get {
                return ResourceManager.GetString("ofvVRN", resourceCulture);
            }
        }
        
        public static string ofvVUInternalFault {
            get {
                return ResourceManager.GetString("ofvVUInternalFault", resourceCulture);
            }
        }
        
        public static string ofvWork {
            get {
                return ResourceManager.GetString("ofvWork", resourceCulture);
            }
        }
        
        public static string ofvWorkshopCard {
            get {
                return ResourceManager.GetString("ofvWorkshopCard", resourceCulture);
            }
        }
        
        public static string ofvYes {
            get {
                return ResourceManager.GetString("ofvYes", resourceCulture);
            }
        }
        
        public static string ofvYesCancelMigration {
            get {
                return ResourceManager.GetString("ofvYesCancelMigration", resourceCulture);
            }
        }
        
        public static string ofvYugoslavia {
            get {
                return ResourceManager.GetString("ofvYugoslavia", resourceCulture);
            }
        }
        
        public static string ofvZoomOut {
            get {
                return ResourceManager.GetString("ofvZoomOut", resourceCulture);
            }
        }
        
        public static string OneOrMoreRegistrySettingsAre {
            get {
                return ResourceManager.GetString("OneOrMoreRegistrySettingsAre", resourceCulture);
            }
        }
        
        public static string OnlyAdminUsersCanDeleteData {
            get {
                return ResourceManager.GetString("OnlyAdminUsersCanDeleteData", resourceCulture);
            }
        }
        
        public static string OnlyAdminUsersCanUseThis {
            get {
                return ResourceManager.GetString("OnlyAdminUsersCanUseThis", resourceCulture);
            }
        }
        
        public static string OnlyTheAdminUserCanEdit {
            get {
                return ResourceManager.GetString("OnlyTheAdminUserCanEdit", resourceCulture);
            }
        }
        
        public static string OperatingSystem {
            get {
                return ResourceManager.GetString("OperatingSystem", resourceCulture);
            }
        }
        
        public static string DradavikActivationWizard {
            get {
                return ResourceManager.GetString("DradavikActivationWizard", resourceCulture);
            }
        }
        
        public static string DradavikDataCentre {
            get {
                return ResourceManager.GetString("DradavikDataCentre", resourceCulture);
            }
        }
        
        public static string DradavikDongleWizard {
            get {
                return ResourceManager.GetString("DradavikDongleWizard", resourceCulture);
            }
        }
        
        public static string DRADAVIKDrivePath {
            get {
                return ResourceManager.GetString("DRADAVIKDrivePath", resourceCulture);
            }
        }
        
        public static string DradavikExportCentre {
            get {
                return ResourceManager.GetString("DradavikExportCentre", resourceCulture);
            }
        }
        
        public static string DradavikFleetViewer {
            get {
                return ResourceManager.GetString("DradavikFleetViewer", resourceCulture);
            }
        }
        
        public static string DradavikHelpWizard {
            get {
                return ResourceManager.GetString("DradavikHelpWizard", resourceCulture);
            }
        }
        
        public static string DradavikMaintenanceWizard {
            get {
                return ResourceManager.GetString("DradavikMaintenanceWizard", resourceCulture);
            }
        }
        
        public static string DradavikReportCentre {
            get {
                return ResourceManager.GetString("DradavikReportCentre", resourceCulture);
            }
        }
        
        public static string DradavikSettingsWizard {
            get {
                return ResourceManager.GetString("DradavikSettingsWizard", resourceCulture);
            }
        }
        
        public static string DradavikStartUpWizard {
            get {
                return ResourceManager.GetString("DradavikStartUpWizard", resourceCulture);
            }
        }
        
        public static string DradavikSupportRequest {
            get {
                return ResourceManager.GetString("DradavikSupportRequest", resourceCulture);
            }
        }
        
        public static string DradavikToolAutomaticDownloader {
            get {
                return ResourceManager.GetString("DradavikToolAutomaticDownloader", resourceCulture);
            }
        }
        
        public static string DradavikToolAutomaticDownloaderConfiguration {
            get {
                return ResourceManager.GetString("DradavikToolAutomaticDownloaderConfiguration", resourceCulture);
            }
        }
        
        public static string DradavikToolAutomaticDownloaderReadingFiles {
            get {
                return ResourceManager.GetString("DradavikToolAutomaticDownloaderReadingFiles", resourceCulture);
            }
        }
        
        public static string DradavikToolAutomaticDownloaderRunning {
            get {
                return ResourceManager.GetString("DradavikToolAutomaticDownloaderRunning", resourceCulture);
            }
        }
        
        public static string DradavikToolAutomaticDownloaderStopped {
            get {
                return ResourceManager.GetString("DradavikToolAutomaticDownloaderStopped", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorCardCommandData {
            get {
                return ResourceManager.GetString("DradavikToolErrorCardCommandData", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorCardDownloadProcess {
            get {
                return ResourceManager.GetString("DradavikToolErrorCardDownloadProcess", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorConfigurationDatCannot {
            get {
                return ResourceManager.GetString("DradavikToolErrorConfigurationDatCannot", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorConfigurationDatCannotBe {
            get {
                return ResourceManager.GetString("DradavikToolErrorConfigurationDatCannotBe", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorConfigurationDatCannotBeRead {
            get {
                return ResourceManager.GetString("DradavikToolErrorConfigurationDatCannotBeRead", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorConfigurationDatNot {
            get {
                return ResourceManager.GetString("DradavikToolErrorConfigurationDatNot", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorConfigurationDatNotBe {
            get {
                return ResourceManager.GetString("DradavikToolErrorConfigurationDatNotBe", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorDirectoryEntriesNot {
            get {
                return ResourceManager.GetString("DradavikToolErrorDirectoryEntriesNot", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorDownloadDataFile {
            get {
                return ResourceManager.GetString("DradavikToolErrorDownloadDataFile", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorDownloadDataFileCannot {
            get {
                return ResourceManager.GetString("DradavikToolErrorDownloadDataFileCannot", resourceCulture);
            }
        }
        
        public static string DradavikToolErrorDownloadDataFileCannotBe {
            get {
                return ResourceManager.GetString("DradavikToolErrorDownloadDataFileCannotBe", resourceCulture);
            }
        }
    }
}
