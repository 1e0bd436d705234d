using System;
using System.Text;
using Fenmerex.OFV.Services.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.Objects
{
    internal static class USBKeyHelperFunctions
    {
        internal static string ConvertSuperproEnum(USBKeySentinelErrorEnums enumValue)
        {
            var returnValue = Enum.GetName(typeof (USBKeySentinelErrorEnums), enumValue);
            return returnValue;
        }

        internal static string ConvertDateEnum(USBKeyActivationDateEnums enumValue)
        {
            var returnValue = Enum.GetName(typeof (USBKeyActivationDateEnums), enumValue);
            return returnValue;
        }

        internal static byte[] ConvertStringToByte(string input)
        {
            //Create an array to hold the bytes
            var inputBytes = new byte[input.Length/2];

            //Convert the entire input string to uppercase
            var tempString = input.ToUpper();

            //Get the length of the input string
            var stringLength = tempString.Length;

            //Use a counter to step through the array
            var counter = 0;

            //Step through the input string 2 bytes at a time
            for (var bCount = 0; bCount < stringLength; bCount += 2)
            {
                //Get the first hex character
                var hexString = tempString.ToCharArray(bCount, 1);

                //Get the second hex character
                var hexString2 = tempString.ToCharArray(bCount + 1, 1);


                //Check if the first byte is a letter or a number
                int firstPiece;
                if (hexString[0] >= '0' && hexString[0] <= '9')
                {
                    //Byte is a number
                    firstPiece = (hexString[0] - '0')*16;
                }
                else
                {
                    //Byte is a letter
                    firstPiece = (hexString[0] - 55)*16;
                }

                //Check if the second byte is a letter or a number
                int secondPiece;
                if (hexString2[0] >= '0' && hexString2[0] <= '9')
                {
                    //Byte is a number
                    secondPiece = hexString2[0] - '0';
                }
                else
                {
                    //Byte is a letter
                    secondPiece = hexString2[0] - 55;
                }

                //Get number outside ascii range
                inputBytes[counter] = (byte) (firstPiece + secondPiece);

                //Increment array counter
                counter++;
            }

            //Return array
            return inputBytes;
        }

        internal static string ConvertByteToString(byte[] charString)
        {
            //Create a string builder to hold hexstring 
            var hexStringTemp = new StringBuilder();

            //Create a string builder to hold hexstring 
            var hexString = new StringBuilder();

            //Convert the byte to a hex string
            for (var i = 0; i < charString.Length; i++)
                hexStringTemp.Append(IntToHex(charString[i], 2));

            //Swap the bytes
            for (var j = 0; j < hexStringTemp.Length; j = j + 2)
            {
                hexString.Append(hexStringTemp[j + 1]);
                hexString.Append(hexStringTemp[j]);
            }

            //Check if the hex string is larger than 40 chars
            if (hexString.Length >= 40)
            {
                int countStart;
                if (hexString.Length <= 64)
                {
                    countStart = hexString.Length - 32;
                }
                else
                {
                    countStart = hexString.Length / 2;
                }

                //Check the rest of the hex characters
                //Are there any none zero values
                var cutString = true;

                //Use a counter to remove the hex values
                //not used on the activation code
                for (var count = countStart; count < hexString.Length; count++)
                {
                    if (hexString[count] != '0')
                    {
                        cutString = false;
                    }
                }

                //Cut the string
                if (cutString)
                {
                    hexString.Remove(countStart, hexString.Length - countStart);
                }
            }

            //Return hex string value
            return hexString.ToString();
        }

        // Convert Integer to HexString
        internal static string IntToHex(int decValue, int length)
        {
            var hexString = new StringBuilder();

            for (int valueCopy = decValue, counter = 0; valueCopy > 0 || counter < length; valueCopy /= 16, counter++)
            {
                var pieceIn16 = valueCopy%16;
                char mappedString;

                if (pieceIn16 <= 9)
                {
                    mappedString = (char) (pieceIn16 + '0');
                }
                else
                {
                    mappedString = (char) (pieceIn16 + 55);
                }

                hexString.Append(mappedString);
            }

            return hexString.ToString();
        }
    }
}
