/*
 * Synchronizes a presentation between devices: one host sends KeyValueMessage objects as JSON to
 * its clients. When enabled, the MonoBehaviour singleton takes the host or client role from the
 * static isHost. It sets that role up for each project opened through the openHolo event, or at
 * once for a project that is already open. The host forwards slide entries and layer visibility
 * from EventBus, and the time scale through sendNewTimeScale. Clients parse each message and
 * switch slides, switch layers or set the animation time scale. The host and client are static, so
 * the stop methods act on them regardless of instance.
 */
using System;
using UnityEngine;
using RenraVo.Networking;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using JsonFx.Json;
using UnityEngine.Networking;
using UcHoloplayer.Controller;

namespace UcHoloplayer
{

    /// <summary>
    /// Message envelope serialized to JSON: a string key names the action and a string value
    /// carries its argument, such as a slide id, a layer name or a time scale.
    /// </summary>
    [Serializable]
    public class KeyValueMessage
    {
        public KeyValueMessage(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public string key;
        public string value;

    }

    public class ZenterioNetworkFactory : MonoBehaviour
    {
        /// <summary>
        /// Read in OnEnable, so it must be set before the component is enabled for the right role
        /// to be chosen.
        /// </summary>
        public static bool isHost = false;
        /// <summary>
        /// The same value is given to host and client, together with the project id and the two
        /// port numbers.
        /// </summary>
        private static int networkingVersion = 1;

        /// <summary>
        /// Set only in host mode; OnDisable invokes it to drop the host's EventBus listeners.
        /// </summary>
        private Action disableNetwork;

        private const string SHOW_LAYER = "showLayer";
        private const string HIDE_LAYER = "hideLayer";
        private const string TIME_SCALE_UPDATE = "timeScaleUpdate";
        public const string ON_CONNECTION_LOST = "onConnectionLost";
        public const string ON_CONNECTION_ESTABLISHED = "onConnectionEstablished";

        public static ZenterioNetworkFactory instance(bool createIfNull)
        {
            return Singleton.instance<ZenterioNetworkFactory>(createIfNull);
        }
        /// <summary>
        /// Destroying an enabled component immediately also runs its OnDisable, which removes its
        /// listeners.
        /// </summary>
        public static void deleteInstance()
        {
            var singleton = instance(false);
            if (singleton != null)
            {
                UnityEngine.Object.DestroyImmediate(singleton);
            }
        }
        public void OnEnable()
        {
            Action<Project> init;
            if (isHost)
            {
                init = (p) =>
                {
                    host = new SimpleNetworkHost(gameObject, networkingVersion, p.id + "", 7777, 47777);
                    // The listeners are registered only once a first client connects, so nothing
                    // is sent while no client is present.
                    host.setOnFirstClientConnectedCallback(con =>
                    {
                        EventBus.AddEventListener<Slide>(this, "enteredNewSlide", slide =>
                        {
                            host.sendDataToAllClients(newKeyValueMessage("enteredNewSlide", slide.sId + ""));
                        });

                        EventBus.AddEventListener<string, bool>(this, SHOW_LAYER, (layerName, layerVisible) =>
                        {
                            // Example: a SHOW_LAYER event with ("Roof", false) is sent with the
                            // key hideLayer and the value Roof.
                            var msgKey = layerVisible ? SHOW_LAYER : HIDE_LAYER;
                            host.sendDataToAllClients(newKeyValueMessage(msgKey, layerName));
                        });
                    });
                    host.setOnClientConnectedCallback(con =>
                    {
                        // A late joiner gets the current slide id as an "enteredNewSlide"
                        // KeyValueMessage.
                        if (Zenterio.instance != null && Zenterio.instance.activeSlide != null)
                            host.sendDataToClientX(newKeyValueMessage("enteredNewSlide", Zenterio.instance.activeSlide.sId + ""), con);
                    });
                    // When all clients leave, only the slide listener is removed; the layer
                    // listener stays until disableNetwork runs.
                    host.setOnAllClientsDisconnectedCallback(con =>
                    {
                        EventBus.RemoveEventListener(this, "enteredNewSlide");
                    });

                    disableNetwork = () =>
                    {
                        EventBus.RemoveEventListener(this, "enteredNewSlide");
                        EventBus.RemoveEventListener(this, SHOW_LAYER);
                    };
                };
            }
            else
            {
                init = (p) =>
                {
                    client = new SimpleNetworkClient(gameObject, networkingVersion, p.id + "", 7777, 47777);
                    client.setOnClientDisconnectedCallback(a =>
                    {
                        EventBus.Broadcast(ON_CONNECTION_LOST);
                    });
                    client.setOnClientConnectedCallback(a =>
                    {
                        EventBus.Broadcast(ON_CONNECTION_ESTABLISHED);
                    });

                    // Unknown keys are ignored. Bad JSON, or a slide id or time scale that cannot
                    // be parsed, is caught and logged with the raw message. Example: the key
                    // enteredNewSlide with the value 42 switches to the slide with id 42.
                    client.setOnStrMessageReceivedCallback(jsonMessage =>
                    {
                        try
                        {
                            var kvp = IO.newDefaultJsonReader().Read<KeyValueMessage>(jsonMessage);
                            switch (kvp.key)
                            {
                                case SHOW_LAYER:
                                    findAndShowLayer(kvp.value, true);
                                    break;
                                case HIDE_LAYER:
                                    findAndShowLayer(kvp.value, false);
                                    break;
                                case "enteredNewSlide":
                                    var slideId = long.Parse(kvp.value);
                                    switchToSlideWithId(slideId);
                                    break;
                                case TIME_SCALE_UPDATE:
                                    HoloAnimation.setTimeScale(float.Parse(kvp.value));
                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                            Log.e(new Exception("Error parsing jsonMessage=" + jsonMessage, e));
                        }
                    });
                };
            }
            // init runs again for every later openHolo event.
            EventBus.AddEventListener<Project>(this, "openHolo", init);

            // When a holo is already open, init is called at once with a Project that carries only
            // its id, which is the only field init reads.
            if (Zenterio.instance != null)
            {
                var fakedOpenEvent = new Project();
                fakedOpenEvent.id = Zenterio.instance.project.id;
                init(fakedOpenEvent);
            }
        }
        /// <summary>
        /// Tries the current slide first. If no outer group there matches, it scans every project
        /// slide and switches to the first one where the layer could be set, returning false when
        /// none can.
        /// </summary>
        private static bool findAndShowLayer(string layerName, bool showSlide)
        {
            var currentSlide = Zenterio.instance.activeSlide;
            if (!showLayer(layerName, currentSlide, showSlide))
            {
                Debug.LogError("Layer " + layerName + " not found in current slide " + currentSlide + ", will search other slides");
                foreach (var slide in Zenterio.instance.getHoloProject().slides)
                {
                    if (showLayer(layerName, slide, showSlide))
                    {
                        switchToSlideWithId(slide.sId);
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        private static void switchToSlideWithId(long sId)
        {
            Zenterio.instance.switchToSlideX(Zenterio.instance.slideContainer.getSlideForId(sId));
        }

        /// <summary>
        /// Takes the first outer group node whose display name exactly equals layerName and returns
        /// the slide's switch result; returns false when no name matches.
        /// </summary>
        private static bool showLayer(string layerName, Slide s, bool showLayer)
        {
            foreach (var groupNode in s.getOuterGroupNodes())
            {
                if (groupNode.displayName.Equals(layerName))
                {
                    var layerToSwitchTo = groupNode;
                    return s.switchActiveGroupTo(layerToSwitchTo, showLayer);
                }
            }
            return false;
        }

        private static SimpleNetworkHost host;
        private static SimpleNetworkClient client;

        /// <summary>
        /// Returns false and sends nothing unless this device is the host and a host object exists.
        /// </summary>
        public bool sendNewTimeScale(float timeScale)
        {
            if (!isHost || host == null)
                return false;
            var msg = newKeyValueMessage(TIME_SCALE_UPDATE, timeScale + "");
            host.sendDataToAllClients(msg);
            return true;
        }

        /// <summary>
        /// Serializes the pair with JsonFx's JsonWriter into the string sent to clients.
        /// </summary>
        private static string newKeyValueMessage(string key, string value)
        {
            var jsonMessage = new JsonWriter().Write(new KeyValueMessage(key, value));
            return jsonMessage;
        }

        /// <summary>
        /// disableNetwork is set only on a host, so on a client only the openHolo listener is
        /// removed.
        /// </summary>
        public void OnDisable()
        {
            disableNetwork?.Invoke();
            EventBus.RemoveEventListener(this, "openHolo");
        }
        public static void stopServer()
        {
            host?.stopServer();
        }

        public static void stopClient()
        {
            client?.stopClient();
        }

        /// <summary>
        /// Stops discovery on whichever of host and client exists; either one may be null.
        /// </summary>
        public static void stopDiscovery()
        {
            host?.stopDiscovery();
            client?.stopDiscovery();
        }
    }
}
