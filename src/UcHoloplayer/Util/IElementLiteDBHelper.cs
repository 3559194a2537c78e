/*
 * Purges every collection in the given store, then unregisters that instance as the IElementLiteDB
 * provider.
 */
using ZentaFen;
using UnityEngine;
using UnityEngine.Events;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.Util
{
    public class IElementLiteDBHelper
    {
        public static void purgeAllIElementCollections(IElementLiteDB liteDB)
        {
            liteDB.purgeAllCollections();

            IoC.unregisterProvider<IElementLiteDB>(liteDB);
        }
    }
}
