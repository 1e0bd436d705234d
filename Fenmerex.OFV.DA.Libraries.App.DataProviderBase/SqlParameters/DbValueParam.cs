namespace Fenmerex.OFV.DA.Libraries.App.DataProviderBase.SQLParameters
{
    #region Using Directives
    using System;
    #endregion

    public static class DbValueParam
    {
        /// <summary>
        /// Returns the dateTime as a string value defined by the format requested.
        /// </summary>
        /// <param name="param">Object that represents a  System.DateTime</param>
        /// <param name="dateFormat">Formatting for the date.</param>
        public static string GetDateTimeAsFormattedString(object param, string dateFormat = "dd MMM yyyy HH:mm:ss")
        {
            if (param.GetType() != typeof (DateTime))
            {
                throw new ArgumentException("DbValueParam::GetDateTimeAsFormattedString:Incorrect Type");
            }

            return Get<DateTime>(param).ToString(dateFormat);
        }

        /// <summary>
        /// Helper method that checks a SqlDataReader.Item value
        /// and converts it to a string, falling back to the default value when empty.
        /// </summary>
        public static string GetAsString(object param, string defaultValue = "")
        {
            string tmpString = string.Empty;

            if (param != null && param != DBNull.Value)
            {
                tmpString = param.ToString();
            }

            if (string.IsNullOrEmpty(tmpString))
                tmpString = defaultValue;

            return tmpString;
        }

        /// <summary>
        /// Returns the value as type defined by the generic parameter T.
        /// </summary>
        /// <param name="param">Object that represents the type defined by the generic parameter T</param>
        public static T Get<T>(object param)
        {
            var tmpType = default(T);

            if (param != null && param != DBNull.Value)
            {
                tmpType = (T) param;
            }

            return tmpType;
        }
    }
}
