/*
 * Decides whether a command's click action stays enabled in stereo mode.
 */
using System.Linq;
using UcHoloplayer.DataModel;

namespace UcHoloplayer.Controller
{
    class StereoModeController
    {
        public static bool shouldEnableOnClickInStereoMode(HoloCommand command)
        {
            /*
             * In stereo mode following command should be disabled:
             * - openURl
             * - attachements, which are not pictures
             * - *sendMail
             * - callNumber
             */   
            if (command == null)
            {
                return false;
            }
            // A null command is disabled, and so are openUrl, sendMail and callNumber. attachFile
            // stays enabled only for file types listed in validImageExtensions, and any other
            // command name stays enabled.
            switch (command.name)
            {
                case "openUrl":
                    return false;
                case "attachFile":
                    if (HoloCommand.validImageExtensions.Contains(command.value.fileType))
                    {
                        return true;
                    }

                    return false;
                case "sendMail":
                    return false;
                case "callNumber":
                    return false;
            }
            return true;
        }
    }
}
