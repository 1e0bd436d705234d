using System;
using System.Collections.Generic;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Contracts.Plugins.App;

// The models of the wizard pages: a wizard's model implements those of the pages it feeds.
namespace Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels
{
    /// <summary>The work an auto-advance page runs.</summary>
    public interface IPerformAction
    {
        void DoAction();
    }

    public interface IPerformActionOnUser : IPerformAction
    {
        string UserName { get; }
    }

    public interface IDateRange
    {
        DateTime FromDate { set; }

        DateTime ToDate { set; }
    }

    public interface IDateRangeSelect : IDateRange
    {
        /// <summary>The days that have data.</summary>
        IList<DateTime> TargetDates { get; }
    }

    public interface IDownloadProgress
    {
        void StartDownload();

        int SelectedFileCount { get; }

        void Cancel();
    }

    public interface IAddUser
    {
        int Id { get; }

        void ResetUser();

        string UserName { get; set; }

        string Password { get; set; }

        UserType UserType { get; set; }

        void Save(IAddUser user);
    }

    /// <summary>Four entered values: validated together (valid, message), then stored.</summary>
    public interface IDataEntry
    {
        string Value1 { get; set; }

        string Value2 { get; set; }

        string Value3 { get; set; }

        string Value4 { get; set; }

        Tuple<bool, string> Validate(string value1, string value2, string value3, string value4);

        void Update();
    }

    /// <summary>A page that waits until a device is ready.</summary>
    public interface IConditionalProgress
    {
        bool CanProgress { get; }

        void Initialize();

        void DeInit();
    }

    public interface IUserChallenge
    {
        bool IsValidUser(string userName, string password);
    }

    public interface IRequiresFilePath
    {
        string FilePath { set; }
    }

    public interface IRequiresFolderPath
    {
        string FolderPath { set; }
    }

    public interface ISimpleOptions
    {
        void SelectedOption(string option);
    }

    public interface IPreselectedSimpleOptions : ISimpleOptions
    {
        string PreselectedOption();
    }

    /// <summary>False when the option page has nothing to ask (its list is empty and Next is open).</summary>
    public interface IVisibilityChanger
    {
        bool WizardVisibility { get; }
    }

    public interface IFinishedModel
    {
        bool FinishIsSuccess { get; }
    }

    public interface IFailedFiles
    {
        IList<string> FailedFiles { get; }

        IList<string> BadSignatureFiles { get; }
    }

    public interface IDetectDrive
    {
        /// <summary>Looks for the download tool's drive among the volumes with these labels; publishes IOPTACToolSearchCompleteMessage.</summary>
        void DetermineDRADAVIKDrive(List<string> volumeLabels);
    }

    public interface IRestoreServerDatabase
    {
        DateTime SelectedBackup { get; set; }

        IList<DateTime> AvailableBackups { get; }

        bool BackupDatabase { set; }

        bool UsersConnected();
    }

    public interface IAssemblyList
    {
        string GetOsVersion();

        string GetHelpLineTelephoneNumber();

        string GetVersionNumber();

        string GetBuildNumber();

        IList<IToolsAndSettings> AssemblyList { get; }
    }

    /// <summary>One installed component.</summary>
    public interface IToolsAndSettings
    {
        string Name { get; }

        string Version { get; }
    }

    /// <summary>A special download the download tool can make.</summary>
    public interface ISpecialDownloadOption : IIdentifiable
    {
        string Name { get; }
    }
}
