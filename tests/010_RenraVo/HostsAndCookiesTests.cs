using System;
using System.Collections.Generic;
using RenraVo.SimpleUi.Util;
using UcRest;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

namespace Tests.RenraVo
{
    /// The engine's name resolution (UNITY_HOSTS) and cookie store, through the program's Rest.
    [Collection("UnityEngine scene")]
    public class HostsAndCookiesTests
    {
        public class User
        {
            public string name;
        }

        public HostsAndCookiesTests()
        {
            EngineLoop.reset();
            MainThread.getInstance();
            UnityWebRequest.ClearCookieCache();
        }

        // A named host (https or http:port, as the cameras are named) goes to its base with path and
        // query, its own name in the Host header; a host:port or host wins over a wildcard listed first.
        [Fact]
        public void namedHostsGoToTheirBaseKeepingTheirHostHeader()
        {
            using (var server = new LocalHttpServer((path, body) => Tuple.Create(path == "/v2/users/42?lang=en" || path == "/osc/info" ? 200 : 404, "{\"name\":\"Ann\"}"))) {
                Environment.SetEnvironmentVariable("UNITY_HOSTS", "*.example=http://127.0.0.1:1,core.api.capture-cloud.example=" + server.baseUrl + ",192.168.43.1:20000=" + server.baseUrl);
                try {
                    User user = null;
                    new Rest(5).get<User>("https://core.api.capture-cloud.example/v2/users/42?lang=en", u => user = u);
                    Assert.True(EngineLoop.runUntil(() => user != null, 10));
                    Assert.Equal("Ann", user.name);
                    Assert.Equal("core.api.capture-cloud.example", server.lastHeaders["Host"]);

                    user = null;
                    new Rest(5).get<User>("http://192.168.43.1:20000/osc/info", u => user = u);
                    Assert.True(EngineLoop.runUntil(() => user != null, 10));
                    Assert.Equal("192.168.43.1:20000", server.lastHeaders["Host"]);
                } finally {
                    Environment.SetEnvironmentVariable("UNITY_HOSTS", null);
                }
            }
        }

        // The session cookie of a login answer comes back on the next request to that host (not to
        // another host on the same server) until the cookie cache is cleared.
        [Fact]
        public void aSetCookieComesBackToItsHostUntilCleared()
        {
            using (var server = new LocalHttpServer((path, body) => Tuple.Create(200, "{\"name\":\"Ann\"}"))) {
                Environment.SetEnvironmentVariable("UNITY_HOSTS", "*.example=" + server.baseUrl);
                try {
                    server.setCookie = "JSESSIONID=s1; Path=/";
                    UnityWebRequest login = null;
                    new Rest(5).post("https://core.api.capture-cloud.example/login", new Dictionary<string, string> { { "user", "ann" } }, r => login = r);
                    Assert.True(EngineLoop.runUntil(() => login != null, 10));
                    server.setCookie = null;

                    string cookieOn(string url)
                    {
                        User user = null;
                        new Rest(5).get<User>(url, u => user = u);
                        Assert.True(EngineLoop.runUntil(() => user != null, 10));
                        return server.lastHeaders["Cookie"];
                    }
                    Assert.Equal("JSESSIONID=s1", cookieOn("https://core.api.capture-cloud.example/v2/users/me"));
                    Assert.Null(cookieOn("https://core.api.backend.example/v2/users/me"));
                    UnityWebRequest.ClearCookieCache();
                    Assert.Null(cookieOn("https://core.api.capture-cloud.example/v2/users/me"));
                } finally {
                    Environment.SetEnvironmentVariable("UNITY_HOSTS", null);
                }
            }
        }
    }
}
