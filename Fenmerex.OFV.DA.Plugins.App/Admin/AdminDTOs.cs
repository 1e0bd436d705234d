/*
 * Turns rows of two user-administration procedures into read-only objects; each reads its columns
 * once in the constructor and shows one text value through ToString.
 */
using System;
using System.Data;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs;
using Fenmerex.OFV.Resources;

namespace Fenmerex.OFV.DA.Plugins.App.Admin
{
    /// <summary>A row of Users.usp_Users_Select.</summary>
    public sealed class UserDTO : IUserDTO
    {
        public UserDTO(DataRow row)
        {
            Id = Convert.ToInt32(row["UserID"]);
            UserName = (string)row["UserName"];
            Password = (string)row["Password"];
            // The stored integer is cast to the enum without a range check, so a value with no
            // named member still yields a UserType.
            UserType = (UserType)Convert.ToInt32(row["UserType"]);
        }

        public int Id { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }
        public UserType UserType { get; private set; }

        public override string ToString()
        {
            return UserName;
        }
    }

    /// <summary>A row of Users.usp_BackupFrequencies_Select.</summary>
    public sealed class BackupFrequencyDTO : IBackupFrequencyDTO
    {
        public BackupFrequencyDTO(DataRow row)
        {
            Id = Convert.ToInt32(row["BackupFrequencyID"]);
            // The column holds a resource key, so Name is the text Translate returns for that key
            // rather than the stored value.
            Name = ((string)row["ResKey"]).Translate();
            Selected = Convert.ToBoolean(row["Selected"]);
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public bool Selected { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
