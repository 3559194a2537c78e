// Stand-in for the project backend (stubs/Server): accounts, companies, groups, projects with their
// versions, uploaded files, image2ds and video elements, kept in memory and under the data folder
// (<data>/_server/state.json; uploaded files under <data>/files; mails under <data>/_server/mail).
// Every answer is computed from that state and the request. An account made with --user is a free
// account (role user_role_basic, no paid role); the trial route refuses; nothing here grants a plan.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public class User
    {
        public string userId, mailAddress, name, password;
        public List<string> subscrRoles = new List<string>(), activeRoles = new List<string>(), activated = new List<string>();
        public long sqrftTotal, sqrftUsed;
        public List<JObject> quotas = new List<JObject>();
    }

    public class Company
    {
        public string id, name;
        public Dictionary<string, string> roles = new Dictionary<string, string>();
    }

    public class Group
    {
        public string id, companyId, name;
        public long createdAt, sqftAssigned;
        public List<string> members = new List<string>();
    }

    public class ProjectRec
    {
        public JObject p;
        public string groupId, lastEditorId;
        public List<JObject> quotas = new List<JObject>();
        public List<JObject> versions = new List<JObject>();
    }

    public class State
    {
        public long nextId = 6000000000000001;
        public Dictionary<string, User> users = new Dictionary<string, User>();
        public List<Company> companies = new List<Company>();
        public List<Group> groups = new List<Group>();
        public Dictionary<string, ProjectRec> projects = new Dictionary<string, ProjectRec>();
        public Dictionary<string, JObject> image2ds = new Dictionary<string, JObject>();
        public Dictionary<string, JObject> elements = new Dictionary<string, JObject>();
    }

    public class Backend : IDisposable
    {
        // The project format the server writes into a new project's slides.json.
        const string projectFormatVersion = "2.5";
        const string adminRole = "admin";
        const int chunkSize = 8 * 1024 * 1024;

        public State state = new State();
        public readonly string dataDir;
        readonly HttpHost http;
        readonly object gate = new object();
        readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
        readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        readonly Dictionary<string, string> signedPaths = new Dictionary<string, string>();
        readonly Dictionary<string, JObject> chunkedUploads = new Dictionary<string, JObject>();

        public int port => http.port;
        public string baseUrl => "http://127.0.0.1:" + port;
        string statePath => Path.Combine(dataDir, "_server", "state.json");

        public Backend(int port, string dataDir)
        {
            this.dataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(Path.Combine(this.dataDir, "_server", "mail"));
            if (File.Exists(statePath)) state = JsonConvert.DeserializeObject<State>(File.ReadAllText(statePath));
            http = new HttpHost(port, handle);
        }

        public void Dispose() => http.Dispose();

        public void save()
        {
            lock (gate) File.WriteAllText(statePath, JsonConvert.SerializeObject(state, Formatting.Indented));
        }

        /// Where stored files are served: the files host of the domain the request was made to (the client keeps
        /// scheme, host and path of an upload URL), else this server's own address.
        string filesBase(Req r)
        {
            int i = r == null ? -1 : r.host.IndexOf(".api.");
            return i < 0 ? baseUrl : "https://files." + r.host.Substring(i + 5);
        }

        string newId() => (state.nextId++).ToString();
        static long now() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        static string secret() => Guid.NewGuid().ToString("N");

        /// A free account with its own company and group.
        public User addUser(string email, string password)
        {
            lock (gate)
            {
                var u = new User { userId = newId(), mailAddress = email, name = email.Split('@')[0], password = password };
                u.subscrRoles.Add("user_role_basic");
                u.activeRoles.Add("user_role_basic");
                state.users[u.userId] = u;
                var c = new Company { id = newId(), name = u.name + "'s company" };
                c.roles[u.userId] = "COMPANY_ADMIN";
                state.companies.Add(c);
                state.groups.Add(new Group { id = newId(), companyId = c.id, name = "Default group", createdAt = now(), members = { u.userId } });
                save();
                return u;
            }
        }

        /// A project made as the company dashboard makes it, in the user's first group.
        public ProjectRec createProject(User u, string name)
        {
            lock (gate)
            {
                var rec = newProject(null, u, state.groups.First(g => g.members.Contains(u.userId)), new JObject { ["name"] = name, ["accessLevel"] = "unlisted" });
                save();
                return rec;
            }
        }

        Res handle(Req r)
        {
            lock (gate)
            {
                var res = route(r);
                if (r.method != "GET" && r.method != "HEAD") save();
                return res;
            }
        }

        static Res err(int code, string error, string message = null, string errorCode = null)
        {
            return Res.json(new JObject { ["status"] = "error", ["code"] = errorCode ?? error, ["error"] = error, ["error_v2"] = error, ["message"] = message ?? error, ["errorCode"] = errorCode ?? error }, code);
        }

        static Res ok(JToken data, JObject extra = null)
        {
            var o = new JObject { ["status"] = "success", ["code"] = "ok", ["data"] = data };
            if (extra != null) o.Merge(extra);
            return Res.json(o);
        }

        User sessionUser(Req r)
        {
            var cookie = r.header("Cookie") ?? "";
            var m = Regex.Match(cookie, @"JSESSIONID=([^;,\s]+)");
            return m.Success && sessions.TryGetValue(m.Groups[1].Value, out var uid) && state.users.TryGetValue(uid, out var u) ? u : null;
        }

        User tokenUser(Req r)
        {
            var auth = r.header("Authorization") ?? "";
            return auth.StartsWith("Bearer ") && tokens.TryGetValue(auth.Substring(7).Trim(), out var uid) && state.users.TryGetValue(uid, out var u) ? u : null;
        }

        Res route(Req r)
        {
            var p = r.path.TrimEnd('/');
            var seg = p.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string M(string method) => r.method == method ? p : null;
            Match m;

            if (p == "" && (r.method == "HEAD" || r.method == "GET")) return Res.plain("backend stand-in");

            // Uploads to URLs this server handed out.
            if (r.method == "PUT" && seg.Length > 1 && seg[0] == "files") return putSignedFile(r);
            if (r.method == "PUT" && seg.Length > 2 && seg[0] == "uploads") return putChunk(r, seg);

            // Login, logout, user, tokens.
            if (M("POST") == "/v1/auth/basicLogin") return basicLogin(r);
            if (M("POST") == "/v1/auth/resetPw") return resetPw(r);
            if (M("GET") == "/v2/payments/applyTrial") return sessionUser(r) == null ? err(403, "not_logged_in") : err(403, "trial_not_available", "No trial can be applied to this account");

            // Project API v1 and v2 (Bearer token).
            if (seg.Length >= 2 && seg[0] == "v1" && (seg[1] == "image2ds" || seg[1] == "sections" || (seg[1] == "projects" && r.method == "POST") || seg[1] == "mutations" || (seg.Length >= 3 && seg[2] == "ielements")))
            {
                var tu = tokenUser(r);
                return tu == null ? Res.json(new { error = "invalid_token", errorCode = "invalid_token" }, 401) : projectApi(r, seg, tu);
            }
            if ((r.method == "GET" || r.method == "HEAD") && !p.StartsWith("/v") && !p.StartsWith("/_server")) return serveFile(r);

            var u = sessionUser(r);
            if (M("GET") == "/v1/users/getLoggedInUser") return u == null ? err(403, "not_logged_in") : ok(userJson(u));
            if (M("POST") == "/v1/auth/logout")
            {
                foreach (var k in sessions.Where(kv => u != null && kv.Value == u.userId).Select(kv => kv.Key).ToList()) sessions.Remove(k);
                return ok(null).header("Set-Cookie", "JSESSIONID=; Path=/; Max-Age=0");
            }
            if (u == null) return err(403, "not_logged_in", "Please log in");
            if (M("POST") == "/v3/auth/token")
            {
                var token = secret();
                tokens[token] = u.userId;
                return ok(new JObject { ["token"] = token });
            }
            if (M("GET") == "/v2/service/token")
            {
                var sid = secret();
                sessions[sid] = u.userId;
                return Res.plain(sid);
            }

            // Companies and groups.
            if (M("GET") == "/v3/dashboard/company")
                return ok(new JArray(companiesOf(u).Select(c => new JObject { ["id"] = c.id, ["name"] = c.name, ["role"] = c.roles[u.userId], ["logoUrl"] = null })));
            if ((m = Regex.Match(p, "^/v3/dashboard/company/([^/]+)/group(?:/([^/]+))?$")).Success && r.method == "GET")
            {
                var c = companiesOf(u).FirstOrDefault(x => x.id == m.Groups[1].Value);
                if (c == null) return err(403, "no_read_permissions");
                var gs = state.groups.Where(g => g.companyId == c.id && (g.members.Contains(u.userId) || c.roles[u.userId] == "COMPANY_ADMIN")).ToList();
                if (!m.Groups[2].Success) return ok(new JArray(gs.Select(g => groupJson(g, c, u))));
                var gr = gs.FirstOrDefault(g => g.id == m.Groups[2].Value);
                if (gr == null) return err(404, "not_found_error");
                var d = groupJson(gr, c, u);
                d["members"] = new JArray(gr.members.Where(state.users.ContainsKey).Select(id => state.users[id]).Select(x => new JObject {
                    ["id"] = x.userId, ["identity"] = x.userId, ["name"] = x.name, ["email"] = x.mailAddress, ["role"] = c.roles.TryGetValue(x.userId, out var rl) ? rl : "COMPANY_MEMBER", ["dateJoined"] = gr.createdAt }));
                return ok(d);
            }
            if ((m = Regex.Match(p, "^/v3/dashboard/company/([^/]+)/project$")).Success && r.method == "POST") return createInCompany(r, u, m.Groups[1].Value);

            // Project lists.
            if (M("GET") == "/v2/projects/recent") return recent(r, u);
            if (M("GET") == "/v2/projects/shared")
                return Res.json(new JObject { ["status"] = "success", ["next"] = null, ["data"] = new JArray(visible(u).Where(x => x.p.Value<string>("creatorId") != u.userId).Select(x => projectJson(x, u))) });
            if (M("GET") == "/v2/projects/archived")
                return ok(new JArray(visible(u).Where(x => (x.p.Value<string>("archivingState") ?? "").StartsWith("ARCHIVED")).Select(x => projectJson(x, u))));
            if (M("GET") == "/v3/projects") return search(r, u);
            if (M("POST") == "/v2/projects") return postProject(r, u);

            // One project.
            if ((m = Regex.Match(p, "^/v([23])/projects/([^/]+)(?:/([A-Za-z]+(?:/send)?))?$")).Success)
            {
                if (!state.projects.TryGetValue(m.Groups[2].Value, out var rec)) return err(404, "not_found_error", "Project not found");
                var rights = rightsOf(rec, u);
                if (rights.Count == 0) return err(403, "no_read_permissions");
                var sub = m.Groups[3].Value;
                if (sub == "" && r.method == "GET") return ok(projectJson(rec, u));
                if (sub == "context" && r.method == "GET")
                {
                    var c = state.companies.FirstOrDefault(x => x.id == rec.p.Value<string>("companyId"));
                    return ok(new JObject { ["roles"] = new JArray(rights), ["projectId"] = rec.p["id"],
                        ["company"] = c == null ? null : new JObject { ["id"] = c.id, ["name"] = c.name, ["role"] = c.roles.TryGetValue(u.userId, out var cr) ? cr : null },
                        ["quotas"] = new JArray(rec.quotas) });
                }
                if (sub == "versions" && r.method == "GET") return ok(new JObject { ["entries"] = new JArray(rec.versions) });
                if (sub == "baseAndCurrentVersion" && r.method == "GET")
                {
                    long.TryParse(r.q.TryGetValue("timestamp", out var ts) ? ts : "0", out var t);
                    var baseEntry = rec.versions.LastOrDefault(v => v.Value<long>("timestamp") <= t) ?? rec.versions.FirstOrDefault();
                    return ok(new JObject { ["baseHistoryEntry"] = baseEntry, ["currentVersion"] = projectJson(rec, u) });
                }
                if (sub == "permission" && r.method == "GET")
                    return ok(new JObject { ["isPrivate"] = rec.p.Value<string>("accessLevel") == "private", ["users"] = new JArray(state.users.Values.Where(x => rightsOf(rec, x).Count > 0).Select(x => new JObject {
                        ["mail"] = x.mailAddress, ["name"] = x.name, ["userId"] = x.userId, ["isOwner"] = x.userId == rec.p.Value<string>("creatorId"), ["permissions"] = new JArray(rightsOf(rec, x)), ["authorityType"] = "USER" })) });
                if (sub == "notifications/send" && r.method == "POST") { writeMail("notification-" + rec.p["id"], r.json); return ok(null); }
                if (sub == "downloadCompleted" && r.method == "PUT") { rec.p["archivingState"] = "ARCHIVED_DOWNLOADED"; return ok(projectJson(rec, u)); }
            }

            // Files.
            if (M("GET") == "/v1/file/signedUrl") return signedUrl(r, u);
            if (M("GET") == "/v3/files/signedUrl/chunked") return tokenUser(r) == null ? err(403, "invalid_token") : chunkedSignedUrl(r, u);

            // Metrics mail.
            if (M("POST") == "/v2/server/log/spotwalk") { writeMail("spotwalk", r.json); return ok(null); }

            // Admin routes.
            if (p.StartsWith("/v1/admin/"))
            {
                if (!u.subscrRoles.Contains(adminRole)) return err(403, "no_admin_rights");
                if (M("GET") == "/v1/admin/getProjectDetails")
                {
                    if (!state.projects.TryGetValue(r.q.TryGetValue("projectId", out var id) ? id : "", out var rec)) return err(404, "not_found_error");
                    var d = projectJson(rec, u);
                    d["projectHistoryEntries"] = new JArray(rec.versions);
                    d["fileUrlVersions"] = new JObject(rec.versions.Select(v => new JProperty(v.Value<string>("timestamp"), v["slideJsonUrl"])));
                    return ok(d);
                }
                if (M("POST") == "/v1/admin/updateProjectContent")
                {
                    var b = (JObject)r.json;
                    if (!state.projects.TryGetValue(b.Value<string>("projectId") ?? "", out var rec)) return err(404, "not_found_error");
                    rec.p["fileUrl"] = b["url"];
                    addVersion(rec, u, b.Value<long?>("baseVersionTimestamp") ?? 0);
                    return ok(projectJson(rec, u));
                }
            }
            return err(404, "not_found_error", "No route " + r.method + " " + r.path);
        }

        Res basicLogin(Req r)
        {
            var f = r.form();
            f.TryGetValue("userId", out var email);
            f.TryGetValue("password", out var pw);
            var u = state.users.Values.FirstOrDefault(x => string.Equals(x.mailAddress, email, StringComparison.OrdinalIgnoreCase));
            if (u == null || u.password != pw) return err(401, "wrong_credentials", "Wrong email or password");
            var sid = secret();
            sessions[sid] = u.userId;
            return ok(userJson(u)).header("Set-Cookie", "JSESSIONID=" + sid + "; Path=/; HttpOnly");
        }

        Res resetPw(Req r)
        {
            var email = ((JObject)r.json)?.Value<string>("resetpw_email");
            if (!state.users.Values.Any(x => string.Equals(x.mailAddress, email, StringComparison.OrdinalIgnoreCase))) return err(404, "not_found_error", "No account for " + email);
            writeMail("resetPw", new JObject { ["to"] = email, ["subject"] = "Reset your password", ["resetKey"] = secret() });
            return ok(null);
        }

        void writeMail(string kind, JToken body)
        {
            var file = Path.Combine(dataDir, "_server", "mail", now() + "-" + kind + "-" + secret().Substring(0, 6) + ".json");
            File.WriteAllText(file, (body ?? JValue.CreateNull()).ToString(Formatting.Indented));
        }

        JObject userJson(User u)
        {
            var o = JObject.FromObject(u);
            o.Remove("password");
            o.Remove("quotas");
            o["sqrftLeft"] = u.sqrftTotal - u.sqrftUsed;
            o["companyName"] = companiesOf(u).FirstOrDefault()?.name;
            return o;
        }

        IEnumerable<Company> companiesOf(User u) => state.companies.Where(c => c.roles.ContainsKey(u.userId));

        JObject groupJson(Group g, Company c, User u)
        {
            var inGroup = state.projects.Values.Where(x => x.groupId == g.id).ToList();
            return new JObject { ["id"] = g.id, ["name"] = g.name, ["createdAt"] = g.createdAt, ["numManagers"] = g.members.Count, ["numProjects"] = inGroup.Count,
                ["sqftAssigned"] = g.sqftAssigned, ["sqftUsed"] = inGroup.Sum(x => x.p.Value<long?>("sqrftUse") ?? 0), ["role"] = c.roles[u.userId], ["imageUrl"] = null, ["thumbnailUrl"] = null };
        }

        /// The user's permissions on a project: the creator owns it, company members write, viewers read.
        List<string> rightsOf(ProjectRec rec, User u)
        {
            if (rec.p.Value<string>("creatorId") == u.userId) return new List<string> { "*" };
            var c = state.companies.FirstOrDefault(x => x.id == rec.p.Value<string>("companyId"));
            if (c == null || !c.roles.TryGetValue(u.userId, out var role)) return new List<string>();
            return role == "COMPANY_VIEWER" ? new List<string> { "read" } : new List<string> { "write" };
        }

        IEnumerable<ProjectRec> visible(User u) =>
            state.projects.Values.Where(x => rightsOf(x, u).Count > 0).OrderByDescending(x => x.p.Value<long>("modifiedAt"));

        JObject projectJson(ProjectRec rec, User u)
        {
            var o = (JObject)rec.p.DeepClone();
            o["currentUserRights"] = new JObject { ["permissions"] = new JArray(rightsOf(rec, u)), ["userId"] = u.userId };
            return o;
        }

        static List<string> enabledFeatures(JObject p) =>
            (p["features"] as JObject)?.Properties().Where(f => (f.Value as JObject)?.Value<bool?>("enabled") == true).Select(f => f.Name).ToList() ?? new List<string>();

        static (int start, int step) page(Req r)
        {
            int.TryParse(r.q.TryGetValue("start", out var s) ? s : "0", out var start);
            int.TryParse(r.q.TryGetValue("step", out var st) ? st : "10", out var step);
            return (start, step <= 0 ? 10 : step);
        }

        Res recent(Req r, User u)
        {
            var all = visible(u).ToList();
            var (start, step) = page(r);
            var next = start + step < all.Count ? (start + step).ToString() : null;
            return ok(new JObject { ["projects"] = new JArray(all.Skip(start).Take(step).Select(x => projectJson(x, u))), ["next"] = next });
        }

        Res search(Req r, User u)
        {
            var text = r.q.TryGetValue("search", out var s) ? s : "";
            var all = visible(u).Where(x => (x.p.Value<string>("name") ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            var (start, step) = page(r);
            var items = all.Skip(start).Take(step).Select(x =>
            {
                var p = x.p;
                var c = state.companies.FirstOrDefault(y => y.id == p.Value<string>("companyId"));
                var g = state.groups.FirstOrDefault(y => y.id == x.groupId);
                return new JObject {
                    ["project"] = new JObject { ["id"] = p["id"], ["name"] = p["name"], ["client"] = p["clientName"], ["address"] = p["address"], ["description"] = p["description"],
                        ["createdAt"] = p["createdAt"], ["modifiedAt"] = p["modifiedAt"], ["accessLevel"] = p["accessLevel"], ["state"] = p["archivingState"], ["standalone"] = p.Value<bool?>("standalone") ?? false,
                        ["area"] = new JObject { ["amount"] = p.Value<long?>("sqrftUse") ?? 0, ["unit"] = "sqft" }, ["fileUrl"] = p["fileUrl"], ["thumbnailUrl"] = p["thumbnailUrl"], ["tags"] = p["tags"] ?? new JArray(), ["lastCapturedAt"] = p["modifiedAt"] },
                    ["features"] = new JArray(enabledFeatures(p)),
                    ["permissions"] = new JArray(rightsOf(x, u)),
                    ["context"] = new JObject { ["owner"] = new JObject { ["id"] = p["creatorId"] }, ["projectManager"] = new JObject { ["id"] = p["projectManagerIdentity"] ?? p["creatorId"] },
                        ["company"] = c == null ? null : new JObject { ["id"] = c.id, ["name"] = c.name }, ["group"] = g == null ? null : new JObject { ["id"] = g.id, ["name"] = g.name }, ["kind"] = "company" }
                };
            });
            return Res.json(new JObject { ["status"] = "success", ["code"] = "ok", ["data"] = new JArray(items), ["next"] = start + step < all.Count ? (start + step).ToString() : null });
        }

        /// A new project in a group: its file is a .holo zip holding an empty slides.json.
        ProjectRec newProject(Req r, User u, Group g, JObject fields)
        {
            var id = newId();
            var p = new JObject { ["id"] = id };
            foreach (var f in fields.Properties()) if (p[f.Name] == null) p[f.Name] = f.Value;
            var t = now();
            p["createdAt"] = t;
            p["modifiedAt"] = t;
            p["creatorId"] = u.userId;
            p["originalCreatorId"] = u.userId;
            p["companyId"] = g.companyId;
            p["projectType"] = "DEFAULT";
            p["archivingState"] = "UNARCHIVED";
            p["uuid"] = Guid.NewGuid().ToString();
            p["features"] = new JObject();
            var rec = new ProjectRec { p = p, groupId = g.id, lastEditorId = u.userId, quotas = u.quotas.Select(q => (JObject)q.DeepClone()).ToList() };
            if (string.IsNullOrEmpty(p.Value<string>("fileUrl")))
            {
                var key = "files/" + id + "/" + secret() + ".holo";
                var file = Path.Combine(dataDir, key);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
                using (var w = new StreamWriter(zip.CreateEntry("slides.json").Open()))
                    w.Write(new JObject { ["slides"] = new JArray(), ["settings"] = new JObject { ["projectFormatVersion"] = projectFormatVersion } }.ToString());
                p["fileUrl"] = filesBase(r) + "/" + key;
            }
            state.projects[id] = rec;
            addVersion(rec, u, 0, t);
            return rec;
        }

        void addVersion(ProjectRec rec, User u, long baseVersion, long? at = null)
        {
            var t = at ?? Math.Max(now(), rec.p.Value<long>("modifiedAt") + 1);
            rec.p["modifiedAt"] = t;
            rec.lastEditorId = u.userId;
            rec.versions.Add(new JObject { ["id"] = secret(), ["projectId"] = rec.p["id"], ["userId"] = u.userId, ["userMail"] = u.mailAddress, ["timestamp"] = t,
                ["baseVersionTimestamp"] = baseVersion, ["historyEntryType"] = "SAVE", ["slideJsonUrl"] = rec.p["fileUrl"] });
        }

        Res createInCompany(Req r, User u, string companyId)
        {
            var c = companiesOf(u).FirstOrDefault(x => x.id == companyId);
            if (c == null || c.roles[u.userId] == "COMPANY_VIEWER") return err(403, "no_write_permissions", "You may not create projects in this company");
            var b = (JObject)r.json;
            var g = state.groups.FirstOrDefault(x => x.companyId == c.id && x.id == b.Value<string>("groupId"));
            if (g == null) return err(404, "not_found_error", "No such group");
            var rec = newProject(r, u, g, new JObject { ["name"] = b["name"], ["clientName"] = b["clientName"], ["address"] = b["address"], ["accessLevel"] = b["accessLevel"] ?? "unlisted",
                ["projectManagerIdentity"] = b["projectManagerIdentity"], ["sqrftUse"] = b.Value<long?>("sqft") ?? 0 });
            return ok(projectJson(rec, u));
        }

        static readonly string[] serverOwned = { "id", "creatorId", "originalCreatorId", "createdAt", "modifiedAt", "currentUserRights", "features", "companyId", "projectType", "quotas", "status", "savedAssets", "uuid", "archivingState", "lastDownloadedAt", "isNew" };

        static bool isFrozen(ProjectRec rec) =>
            rec.quotas.Any(q => DateTime.TryParse(q.Value<string>("deadline"), out var d) && d.ToUniversalTime() < DateTime.UtcNow);

        /// Creates (no id) or updates a project from the posted project JSON; an update whose modifiedAt is
        /// older than the stored version is rejected for merging.
        Res postProject(Req r, User u)
        {
            var b = (JObject)r.json;
            var id = b.Value<string>("id");
            ProjectRec rec;
            if (string.IsNullOrEmpty(id) || id == "-1" || id == "0")
            {
                var gs = state.groups.Where(g => g.members.Contains(u.userId) && companiesOf(u).Any(c => c.id == g.companyId && c.roles[u.userId] != "COMPANY_VIEWER")).ToList();
                if (gs.Count == 0) return err(403, "no_write_permissions", "You have no group to create projects in");
                if (gs.Count > 1)
                {
                    var r2 = err(400, "ambiguous_target_group", "Please choose a group");
                    var o = JObject.Parse(Encoding.UTF8.GetString(r2.body));
                    o["errorData"] = new JObject { ["details"] = new JObject { ["companyId"] = gs[0].companyId,
                        ["groups"] = new JArray(gs.Where(g => g.companyId == gs[0].companyId).Select(g => new JObject { ["id"] = g.id, ["name"] = g.name, ["numManagers"] = g.members.Count, ["sqftAssigned"] = g.sqftAssigned })) } };
                    return Res.json(o, 400);
                }
                var fields = new JObject(b.Properties().Where(x => !serverOwned.Contains(x.Name)));
                rec = newProject(r, u, gs[0], fields);
                return ok(projectJson(rec, u));
            }
            if (!state.projects.TryGetValue(id, out rec)) return err(404, "not_found_error", "Project not found");
            if (!rightsOf(rec, u).Any(x => x == "*" || x == "write" || x == "admin")) return err(403, "no_write_permissions", "You don't have permission to edit this project");
            if (isFrozen(rec)) return err(403, "project_frozen", "The project is over its quota and frozen");
            var stored = rec.p.Value<long>("modifiedAt");
            if ((b.Value<long?>("modifiedAt") ?? 0) < stored)
            {
                var last = state.users.TryGetValue(rec.lastEditorId ?? "", out var le) ? le : u;
                var o = new JObject { ["status"] = "error", ["code"] = "projectMergeRejected", ["message"] = "The project was changed online since your version",
                    ["data"] = projectJson(rec, u),
                    ["mergeData"] = new JObject { ["hasBeenSaved"] = false, ["lastModified"] = stored, ["lastEditor"] = new JObject { ["userId"] = last.userId, ["name"] = last.name, ["mailAddress"] = last.mailAddress } } };
                return Res.json(o, 409);
            }
            foreach (var f in b.Properties().Where(x => !serverOwned.Contains(x.Name))) rec.p[f.Name] = f.Value;
            addVersion(rec, u, b.Value<long?>("modifiedAt") ?? 0);
            return ok(projectJson(rec, u));
        }

        static string extensionOf(string contentType)
        {
            switch (contentType)
            {
                case "image/jpeg": return ".jpg";
                case "image/png": return ".png";
                case "application/zip": return ".holo";
                case "application/json": return ".json";
                case "video/mp4": return ".mp4";
                default: return ".bin";
            }
        }

        string ownerKey(Req r, User u, out Res refused)
        {
            refused = null;
            var pid = r.q.TryGetValue("projectId", out var x) ? x : null;
            if (pid == null) return "user-" + u.userId;
            if (!state.projects.TryGetValue(pid, out var rec) || !rightsOf(rec, u).Any(y => y != "read")) refused = err(403, "no_write_permissions");
            return pid;
        }

        Res signedUrl(Req r, User u)
        {
            var type = r.q.TryGetValue("contentType", out var t) ? t : "application/octet-stream";
            var key = "/files/" + ownerKey(r, u, out var refused) + "/" + secret() + extensionOf(type);
            if (refused != null) return refused;
            var sig = secret();
            signedPaths[key] = sig;
            var url = filesBase(r) + key + "?sig=" + sig;
            return ok(new JObject { ["uploadUrl"] = url, ["largeUploadUrl"] = url, ["method"] = "PUT", ["type"] = type, ["headers"] = new JObject() });
        }

        Res putSignedFile(Req r)
        {
            if (!signedPaths.TryGetValue(r.path, out var sig) || !r.q.TryGetValue("sig", out var given) || given != sig) return err(403, "invalid_signature");
            signedPaths.Remove(r.path);
            var file = Path.Combine(dataDir, r.path.TrimStart('/'));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, r.body);
            using (var md5 = MD5.Create())
                return Res.plain("").header("Content-MD5", Convert.ToBase64String(md5.ComputeHash(r.body)));
        }

        Res chunkedSignedUrl(Req r, User u)
        {
            long.TryParse(r.q.TryGetValue("fileSize", out var fs) ? fs : "0", out var size);
            var type = r.q.TryGetValue("contentType", out var t) ? t : "video/mp4";
            var target = "/files/" + ownerKey(r, u, out var refused) + "/" + secret() + extensionOf(type);
            if (refused != null) return refused;
            var id = secret();
            var chunks = new JArray();
            for (long start = 0, i = 0; start < size || i == 0; start += chunkSize, i++)
                chunks.Add(new JObject { ["url"] = $"{baseUrl}/uploads/{id}/chunk/{i}", ["method"] = "PUT", ["headers"] = new JObject { ["Content-Type"] = type },
                    ["bytes"] = new JObject { ["start"] = start, ["length"] = Math.Min(chunkSize, size - start) } });
            chunkedUploads[id] = new JObject { ["target"] = target, ["count"] = chunks.Count, ["base"] = filesBase(r) };
            return ok(new JObject { ["chunks"] = chunks, ["downloadUrl"] = filesBase(r) + target, ["expiration"] = DateTime.UtcNow.AddDays(1).ToString("o"),
                ["finalize"] = new JObject { ["url"] = $"{baseUrl}/uploads/{id}/finalize", ["method"] = "PUT", ["headers"] = new JObject(), ["body"] = new JObject { ["uploadId"] = id }.ToString(Formatting.None) } });
        }

        Res putChunk(Req r, string[] seg)
        {
            if (!chunkedUploads.TryGetValue(seg[1], out var up)) return err(404, "not_found_error");
            var dir = Path.Combine(dataDir, "_server", "uploads", seg[1]);
            Directory.CreateDirectory(dir);
            if (seg[2] == "chunk" && seg.Length > 3) { File.WriteAllBytes(Path.Combine(dir, seg[3]), r.body); return ok(null); }
            if (seg[2] != "finalize") return err(404, "not_found_error");
            var parts = Enumerable.Range(0, up.Value<int>("count")).Select(i => Path.Combine(dir, i.ToString())).ToList();
            if (parts.Any(x => !File.Exists(x))) return err(400, "missing_chunks");
            var file = Path.Combine(dataDir, up.Value<string>("target").TrimStart('/'));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var o = File.Create(file)) foreach (var x in parts) { var bytes = File.ReadAllBytes(x); o.Write(bytes, 0, bytes.Length); }
            Directory.Delete(dir, true);
            chunkedUploads.Remove(seg[1]);
            return ok(new JObject { ["downloadUrl"] = up.Value<string>("base") + up.Value<string>("target") });
        }

        Res serveFile(Req r)
        {
            var rel = r.path.TrimStart('/');
            if (rel.Contains("..")) return err(400, "bad_path");
            var file = Path.Combine(dataDir, rel);
            if (!File.Exists(file)) return err(404, "not_found_error", "No file " + r.path);
            var ext = Path.GetExtension(file).ToLowerInvariant();
            var type = ext == ".jpg" ? "image/jpeg" : ext == ".png" ? "image/png" : ext == ".json" || ext == ".txt" ? "text/plain; charset=utf-8" : ext == ".mp4" ? "video/mp4" : "application/octet-stream";
            return new Res { type = type, body = File.ReadAllBytes(file) }.header("Last-Modified", File.GetLastWriteTimeUtc(file).ToString("R"));
        }

        bool mayUseProject(User u, string projectId, bool write)
        {
            return projectId != null && state.projects.TryGetValue(projectId, out var rec) && rightsOf(rec, u).Any(x => !write || x != "read");
        }

        /// image2ds and sections (project API v1) and the video elements (project API v2).
        Res projectApi(Req r, string[] seg, User u)
        {
            Res notFound(string what) => Res.json(new { error = "element_not_found", errorCode = "not_found", message = what + " not found" }, 404);
            Res denied() => Res.json(new { error = "insufficient_permissions", errorCode = "insufficient_permissions" }, 403);
            var body = r.json as JObject;
            if (seg[1] == "image2ds")
            {
                if (seg.Length == 2 && r.method == "POST")
                {
                    var uuid = body.Value<string>("uuid");
                    if (string.IsNullOrEmpty(uuid) || state.image2ds.ContainsKey(uuid)) return Res.json(new { errorCode = "unique_violation" }, 400);
                    // An image2d sent without its project belongs to the project of its root section.
                    if (body.Value<string>("projectLegacyId") == null && state.elements.TryGetValue(body.Value<string>("rootUuid") ?? "", out var root)) body["projectLegacyId"] = root["projectLegacyId"];
                    if (!mayUseProject(u, body.Value<string>("projectLegacyId"), true)) return denied();
                    body["creatorId"] = u.userId;
                    body["modifiedAt"] = now();
                    state.image2ds[uuid] = body;
                    return Res.json(body);
                }
                if (seg.Length == 3 && seg[2] == "bulk" && r.method == "POST")
                    return Res.json(new JArray(body["uuids"].Select(x => (string)x).Where(state.image2ds.ContainsKey).Select(x => state.image2ds[x])
                        .Where(x => mayUseProject(u, x.Value<string>("projectLegacyId"), false))));
                if (seg.Length != 3 || !state.image2ds.TryGetValue(seg[2], out var img)) return notFound("image2d");
                if (!mayUseProject(u, img.Value<string>("projectLegacyId"), r.method != "GET")) return denied();
                if (r.method == "PATCH")
                {
                    foreach (var f in ((JObject)body["changes"]).Properties().Where(x => x.Name != "uuid" && x.Name != "creatorId" && x.Name != "createdAt")) img[f.Name] = f.Value;
                    img["modifiedAt"] = now();
                }
                if (r.method == "DELETE") { img["deleted"] = true; img["modifiedAt"] = now(); }
                return Res.json(img);
            }
            if (seg[1] == "projects" && seg.Length == 3)
            {
                if (!mayUseProject(u, seg[2], true)) return denied();
                var rootUuid = Guid.NewGuid().ToString();
                var root = new JObject { ["uuid"] = rootUuid, ["rootUuid"] = rootUuid, ["type"] = "Section", ["name"] = "root", ["projectLegacyId"] = seg[2], ["creatorId"] = u.userId,
                    ["createdAt"] = now(), ["modifiedAt"] = now(), ["deleted"] = false };
                state.elements[root.Value<string>("uuid")] = root;
                return Res.json(root);
            }
            if (seg[1] == "mutations" && seg.Length == 3)
            {
                if (!mayUseProject(u, seg[2], true)) return Res.json(new { error = "project_not_found" }, 404);
                var results = new JArray();
                foreach (JObject mu in (JArray)r.json)
                {
                    foreach (var el in mu.Properties().SelectMany(x => x.Value is JArray a ? a.OfType<JObject>() : x.Value is JObject o ? new[] { o } : new JObject[0]).Where(x => x["id"] != null))
                    {
                        el["projectId"] = seg[2];
                        state.elements[el.Value<string>("id")] = el;
                    }
                    var parentId = mu.Value<string>("elementId");
                    var child = (mu["newElement"] as JObject)?.Value<string>("id");
                    if (parentId != null && child != null && state.elements.TryGetValue(parentId, out var parent))
                    {
                        var kids = parent["childrenIds"] as JArray ?? new JArray();
                        if (!kids.Any(k => (string)k == child)) kids.Add(child);
                        parent["childrenIds"] = kids;
                        parent["children_Ids"] = kids.DeepClone();
                    }
                    results.Add(new JObject { ["referenceId"] = mu["id"], ["status"] = "success", ["message"] = "" });
                }
                return Res.json(results);
            }
            if (seg.Length >= 3 && seg[2] == "ielements" && r.method == "GET")
            {
                var pid = seg[1];
                if (!state.projects.ContainsKey(pid)) return Res.json(new { error = "project_not_found" }, 404);
                if (!mayUseProject(u, pid, false)) return denied();
                if (seg.Length == 5 && seg[3] == "legacyclients")
                {
                    var sheet = state.elements.Values.FirstOrDefault(x => x.Value<string>("projectId") == pid && x.Value<string>("legacyClientId") == seg[4]);
                    if (sheet == null)
                    {
                        sheet = new JObject { ["id"] = Guid.NewGuid().ToString(), ["type"] = "Section", ["typeHint"] = "Sheet", ["name"] = "Sheet " + seg[4], ["projectId"] = pid,
                            ["legacyClientId"] = seg[4], ["rootId"] = state.projects[pid].p["uuid"], ["root_Id"] = state.projects[pid].p["uuid"], ["childrenIds"] = new JArray(), ["children_Ids"] = new JArray(), ["createdBy"] = u.userId, ["createdAt"] = DateTime.UtcNow.ToString("o") };
                        state.elements[sheet.Value<string>("id")] = sheet;
                        save();
                    }
                    return Res.json(new JArray(sheet));
                }
                if (seg.Length == 4) return state.elements.TryGetValue(seg[3], out var el) && el.Value<string>("projectId") == pid ? Res.json(el) : notFound("element");
                var type = r.q.TryGetValue("Type", out var ty) ? ty : null;
                return Res.json(new JArray(state.elements.Values.Where(x => x.Value<string>("projectId") == pid && (type == null || x.Value<string>("type") == type))));
            }
            return notFound("route");
        }
    }
}
