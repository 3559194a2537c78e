using System;
using System.Collections.Generic;

namespace RenraVo.SimpleUi.UI
{
    /// The UiInjectionLinks of a loaded view by id.
    public class UiInjectionLinkMap : Dictionary<string, UiInjectionLink>, IDisposable
    {
        public void Dispose()
        {
            Clear();
        }
    }
}
