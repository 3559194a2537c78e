/*
 * Checks that saving the proxy form sets the process-wide default web proxy from the typed server,
 * port and credentials, and that the form then closes. The previous default is restored in
 * finally, since DefaultWebProxy is shared by every request in the process.
 */
using System;
using System.Net;
using EltaZo;
using RenraVo.SimpleUi;
using UnityEngine;
using Xunit;

namespace Tests.HoloViewer
{
    [Collection("UnityEngine scene")]
    public class ProxySettingsTests
    {
        [Fact]
        public void theProxyFormSetsTheProxyOfAllWebRequests()
        {
            EngineLoop.reset();
            var before = WebRequest.DefaultWebProxy;
            try
            {
                var ui = SimpleUiScreen.getOrAddScreen("MainScreen");
                // The null sits inside an array to pass one null constructor argument; a null
                // array instead would ask for a parameterless constructor.
                var proxyScreen = (UiScreen)Activator.CreateInstance(typeof(IHoloViewerProjectListModelDelegate).Assembly.GetType("EltaZo.SetupProxySettingsUI"), new object[] { null });
                Assert.True(ui.show(proxyScreen));
                EngineLoop.runFrame();

                ViewerUi.type("username", "u");
                ViewerUi.type("password", "p");
                ViewerUi.type("proxy-server", "proxy.local");
                ViewerUi.type("port", "3128");
                ViewerUi.click("SaveProxySettings");
                EngineLoop.runFrame();

                var proxy = (WebProxy)WebRequest.DefaultWebProxy;
                // Server and port combine into an http URI with a trailing slash.
                Assert.Equal(new Uri("http://proxy.local:3128/"), proxy.Address);
                var credentials = (NetworkCredential)proxy.Credentials;
                Assert.Equal("u", credentials.UserName);
                Assert.Equal("p", credentials.Password);
                Assert.Null(ViewerUi.find("Prefab_ProxySettingsUI"));
            }
            finally
            {
                WebRequest.DefaultWebProxy = before;
            }
        }
    }
}
