using System;
using UnityEngine;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.UI
{
    /// A Dropdown that can be driven from code through a RemoteContr and tells when its blocker
    /// (the click catcher behind the open list) is created or destroyed.
    public class DropdownExt : Dropdown
    {
        public Action<GameObject> onBlockerCreated;
        public Action<GameObject> onBlockerDestroyed;

        /// Filled in by SimpleUiFactory when the dropdown is built.
        public class RemoteContr
        {
            public Func<int> getSelectedEntry;
            public Func<int, bool> selectEntry;
        }
    }
}
