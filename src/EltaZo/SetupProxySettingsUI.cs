/*
 * Shows a proxy form loaded from a prefab and, on save, applies the entered credentials and server
 * as the system proxy. Each of the four input fields stores its text only when it is non-empty.
 * The save button then joins the stored values and calls onProxySet, while cancel closes without
 * applying anything.
 */
using System;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using ZentaFen;
using UcHoloplayer.Util;
using UnityEngine;

namespace EltaZo
{
    class SetupProxySettingsUI : UiScreen
    {
        /// <summary>
        /// Prefab whose elements are bound below by ids such as "username" and "text-username".
        /// </summary>
        private string PROXY_SETTING_PREFAB = "ProxySettingsUI";

        private string username;
        private string password;
        private string proxyServer;
        private string port;
        private Action onProxySet;

        public SetupProxySettingsUI(Action onProxySet = null)
        {
            this.onProxySet = onProxySet;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var panel = target.aEx_addChild(IO.loadPrefab(PROXY_SETTING_PREFAB)).createUiInjectionLinkMap();

           // Empty text is rejected by returning false and does not overwrite the stored value;
           // the asterisk labels mark each field as required.
           panel.setupInputField("username", "", (username) =>
            {
               if(!username.isNullOrEmpty())
                {
                    this.username = username;

                    return true;
                }
               return false;

            });

            panel.setupText("text-username", "Username*");

            panel.setupInputField("password", "", (password) =>
            {
                if (!password.isNullOrEmpty())
                {
                    this.password = password;

                    return true;
                }
                return false;

            });

            panel.setupText("text-password", "Password*");

            panel.setupInputField("proxy-server", "", 
                (proxyServer) =>
            {
                if (!proxyServer.isNullOrEmpty())
                {
                    this.proxyServer = proxyServer;

                    return true;
                }

                return false;

            });

            panel.setupText("text-proxy-server", "Proxy server*");


            panel.setupInputField("port", "", (port) =>
            {
                if (!port.isNullOrEmpty())
                {
                    this.port = port;

                    return true;
                }

                return false;

            });

            panel.setupText("text-port", "Port*");

            panel.setupButton("Button:SaveProxySettings",
                (a) =>
                {
                    // Values are only applied when saveAndCloseScreen returns true; otherwise a
                    // toast asks the user to check the input.
                    if (ui.saveAndCloseScreen())
                    {
                        // Builds user:password@server:port, so u, p, host and 8080 give
                        // "u:p@host:8080".
                        SystemHelper.setupProxyServer(username + ":" + password + "@" + proxyServer+":"+port);
                        this.onProxySet.InvokeIfNotNull();
                        
                    }

                    else
                    {
                        global::RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast.show("Can't setup proxy. Please check again your input!", 16, 1.5f);
                    }
                });

            panel.setupButton("Button:Cancel", a =>
            {
                ui.cancelAndCloseScreen();
            });

               
        }
    }
}
