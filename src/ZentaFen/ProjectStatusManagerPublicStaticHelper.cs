/*
 * Builds the empty-list message, naming the logged-in user's mail address when there is one.
 */
using UcHoloplayer.UI;

namespace ZentaFen
{
    public static partial class ProjectStatusManager
    {
        public static string getTextForNoProjects()
        {
            string text = "Currently there are no Projects on this device";
            string tailV1 = ". \n\nPlease select <b>Online Projects</b> to download Projects to this device or" +
                          " select <b>New Project</b> to start your first Project.";
            
            // Example: for a logged-in user the message reads "…belonging to" plus the mail
            // address, followed by the same tail as for a guest.
            if (UserManager.Instance.isUserLoggedIn())
            {
                string loggedMail = UserManager.Instance.loggedInUser.mailAddress;
                text = "Currently there are no Projects on this device belonging to " + loggedMail;
            }

            text += tailV1;
            return text;
        }
    }
}
