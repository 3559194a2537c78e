using System.Threading.Tasks;
using UcHoloplayer;
using UcHoloplayer.UI;
using UcRest;


namespace ZentaFen.Controller
{
    public static class SyncProjectListLogic
    {
        public static async Task syncToursWithWebV2()
        {
            // With no connection within 1.5 s, nothing is done. Without internet, neither a sync
            // nor a logout happens.
            var hasInternet = await InternetConnectionHelper.hasInternetV2(1.5f);
            if (hasInternet)
            {
                // Key reports whether the stored user is still valid. An invalid user is logged
                // out instead of being synced.
                var isUserValid = (await HoloRestHelper.getLoggedInUserV2()).Key;
                if (isUserValid)
                    ProjectStatusManager.syncHolos();
                else
                    UserManager.InstanceV2(null).logoutV2(_ => { });
            }
        }
    }
}
