/*
 * An exception that carries its own text, which replaces the base Message; ToString passes that
 * text through Tex.t. Two static localized strings provide a title and a standard out-of-space
 * message.
 */
using System;
using RenraVo.SimpleUi.Util;

namespace DeviceExceptions
{
    public class NotEnoughSpaceOnMobileDeviceException : Exception
    {
        private readonly string message;

        /// <summary>
        /// Shown to the user in place of the base default message.
        /// </summary>
        public override string Message => message;

        public static string EXCEPTION_TITLE = Tex.t("File Save Failed");
        public static string MOBILE_DEVICE_OUT_OF_MEMORY = Tex.t("There is not enough free space on the mobile device");

        public NotEnoughSpaceOnMobileDeviceException(string message)
        {
            this.message = message;
        }

        public override string ToString()
        {
            // Translation happens here and not in the constructor, so Message returns the text
            // exactly as it was given.
            return Tex.t(message);
        }
    }
}
