namespace Fenmerex.OFV.Resources.Properties {
    /// <summary>
    ///   Keys read by the client's modules that the other pieces do not declare.
    /// </summary>
    public partial class Fleetviewer {

        public static string ChooseWhichDataYouWishToBackUpAnd {
            get {
                return ResourceManager.GetString("ChooseWhichDataYouWishToBackUpAnd", resourceCulture);
            }
        }

        public static string ClickBackupDataToContinueOrPreviousTo {
            get {
                return ResourceManager.GetString("ClickBackupDataToContinueOrPreviousTo", resourceCulture);
            }
        }

        public static string DataHasBeenBackupUpTo {
            get {
                return ResourceManager.GetString("DataHasBeenBackupUpTo", resourceCulture);
            }
        }

        public static string DoYouWantToBackUpYourDataNow {
            get {
                return ResourceManager.GetString("DoYouWantToBackUpYourDataNow", resourceCulture);
            }
        }

        public static string FenmerexBackupFileSbfSbf {
            get {
                return ResourceManager.GetString("FenmerexBackupFileSbfSbf", resourceCulture);
            }
        }

        public static string ServerDatabaseBackupWasSuccessful {
            get {
                return ResourceManager.GetString("ServerDatabaseBackupWasSuccessful", resourceCulture);
            }
        }

        public static string SetRegion {
            get {
                return ResourceManager.GetString("SetRegion", resourceCulture);
            }
        }

        public static string SoftwareAndDongleHaveAlreadyBeenActivated {
            get {
                return ResourceManager.GetString("SoftwareAndDongleHaveAlreadyBeenActivated", resourceCulture);
            }
        }

        public static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }

        public static string SpeedData10512 {
            get {
                return ResourceManager.GetString("SpeedData10512", resourceCulture);
            }
        }

        public static string StartDate {
            get {
                return ResourceManager.GetString("StartDate", resourceCulture);
            }
        }

        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }

        public static string Tel {
            get {
                return ResourceManager.GetString("Tel", resourceCulture);
            }
        }

        public static string TheDataHasBeenSuccessfullyDeleted {
            get {
                return ResourceManager.GetString("TheDataHasBeenSuccessfullyDeleted", resourceCulture);
            }
        }

        public static string TheFollowingErrorsHaveOccurred {
            get {
                return ResourceManager.GetString("TheFollowingErrorsHaveOccurred", resourceCulture);
            }
        }

        public static string TheSearchCriteriaEnteredDoesNot {
            get {
                return ResourceManager.GetString("TheSearchCriteriaEnteredDoesNot", resourceCulture);
            }
        }

        public static string TheToDateCannotBeBefore {
            get {
                return ResourceManager.GetString("TheToDateCannotBeBefore", resourceCulture);
            }
        }

        public static string ThereAreCurrentlyUsersConnectedTo {
            get {
                return ResourceManager.GetString("ThereAreCurrentlyUsersConnectedTo", resourceCulture);
            }
        }

        public static string ThisBackupAndRestoreWizardWillAssistYouInBackingUpAndRestoringYour {
            get {
                return ResourceManager.GetString("ThisBackupAndRestoreWizardWillAssistYouInBackingUpAndRestoringYour", resourceCulture);
            }
        }

        public static string ThisIsaReminderToMake {
            get {
                return ResourceManager.GetString("ThisIsaReminderToMake", resourceCulture);
            }
        }

        public static string ThisIsaReminderToMakea {
            get {
                return ResourceManager.GetString("ThisIsaReminderToMakea", resourceCulture);
            }
        }

        public static string ThisIterationMayTakeSomeTimeTo {
            get {
                return ResourceManager.GetString("ThisIterationMayTakeSomeTimeTo", resourceCulture);
            }
        }

        public static string ThisWizardWillAssistYouInBackingUpAndRestoringYour {
            get {
                return ResourceManager.GetString("ThisWizardWillAssistYouInBackingUpAndRestoringYour", resourceCulture);
            }
        }

        public static string TimeHours {
            get {
                return ResourceManager.GetString("TimeHours", resourceCulture);
            }
        }

        public static string TimeMinutes {
            get {
                return ResourceManager.GetString("TimeMinutes", resourceCulture);
            }
        }

        public static string TimeSeconds {
            get {
                return ResourceManager.GetString("TimeSeconds", resourceCulture);
            }
        }

        public static string ToConfirmThisRequestToDelete {
            get {
                return ResourceManager.GetString("ToConfirmThisRequestToDelete", resourceCulture);
            }
        }

        public static string ToConfirmThisRequestToExport {
            get {
                return ResourceManager.GetString("ToConfirmThisRequestToExport", resourceCulture);
            }
        }

        public static string TotalPages {
            get {
                return ResourceManager.GetString("TotalPages", resourceCulture);
            }
        }

        public static string UpdatingDradavikTool {
            get {
                return ResourceManager.GetString("UpdatingDradavikTool", resourceCulture);
            }
        }

        public static string VehicleActivityViewer {
            get {
                return ResourceManager.GetString("VehicleActivityViewer", resourceCulture);
            }
        }

        public static string VehicleData {
            get {
                return ResourceManager.GetString("VehicleData", resourceCulture);
            }
        }

        public static string VehicleDistanceReportDetailedCardInsertion {
            get {
                return ResourceManager.GetString("VehicleDistanceReportDetailedCardInsertion", resourceCulture);
            }
        }

        public static string VehicleDistanceReportDetailedMidnightValues {
            get {
                return ResourceManager.GetString("VehicleDistanceReportDetailedMidnightValues", resourceCulture);
            }
        }

        public static string VehicleDistanceReportSummary {
            get {
                return ResourceManager.GetString("VehicleDistanceReportSummary", resourceCulture);
            }
        }

        public static string YouHaveNotBackedUpYourData {
            get {
                return ResourceManager.GetString("YouHaveNotBackedUpYourData", resourceCulture);
            }
        }

        public static string YouNeedAnActivationKeyPressOKToContinueTc {
            get {
                return ResourceManager.GetString("YouNeedAnActivationKeyPressOKToContinueTc", resourceCulture);
            }
        }

        public static string YourSoftwareWasNotActivatedYouWill {
            get {
                return ResourceManager.GetString("YourSoftwareWasNotActivatedYouWill", resourceCulture);
            }
        }

        public static string textToFind {
            get {
                return ResourceManager.GetString("textToFind", resourceCulture);
            }
        }
    }
}
