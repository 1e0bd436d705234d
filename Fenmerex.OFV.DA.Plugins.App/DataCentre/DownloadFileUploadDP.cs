using System;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataModel;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.SqlParameters;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.DA.Plugins.App.DataCentre
{
    /// <summary>
    ///     Sends an imported tachograph file to the main database, which stores, decodes and verifies it.
    /// </summary>
    public sealed class DownloadFileUploadDP : DataProviderBase
    {
        /// <summary>The database's answer: the file is stored.</summary>
        public const int Stored = 0;

        /// <summary>The database's answer: the file is stored but its digital signature failed verification.</summary>
        public const int SignatureFailed = 1;

        public DownloadFileUploadDP()
            : base(new SqlServerAccess(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName))
        {
        }

        /// <summary>
        ///     Uploads the file; returns the database's answer (<see cref="Stored" />, <see cref="SignatureFailed" />).
        /// </summary>
        public int Upload(string fileName, DateTime downloadDate, byte[] data)
        {
            return UseStoredProcedure("Users.usp_DownloadFile_Upload")
                .WithParameter(new SqlParameter<string>(fileName, "@fileName"))
                .WithParameter(new SqlParameter<DateTime>(downloadDate, "@downloadDate"))
                .WithParameter(new SqlParameter<byte[]>(data, "@fileData"))
                .ExecuteIntScalar();
        }
    }
}
