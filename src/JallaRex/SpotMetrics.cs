using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using LiteDB;
using ZentaFen;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using CaldaDor.DataModel;
using UnityEngine.Networking;
using static Elraria.Api.LogAnnotationTextMessage.Types;

namespace JallaRex
{
    /// <summary>
    /// Owns one LiteDB file per app run and uploads finished files; a sibling ".upload" file marks
    /// a db file whose report request already succeeded.
    /// </summary>
    public class SpotMetrics : MonoBehaviour
    {
        /// <summary>
        /// If false, will do actual POST requests to the HoloRest API when run in Unity Editor.
        /// If true, when running in Unity Editor, we will not submit metrics to /spotwalk
        /// but fake a successful request instead.
        /// This is useful to speed up testing, so that submitting metrics is fast.
        /// Also results in determinstic results, because mock HTTP requests return success
        /// after a fixed delay. By contrast, actual POST requests to the server may be of
        /// variable speed, especially if server expiriences high load.
        /// </summary>
        private const bool DO_FAKE_EMAIL_POST_REQUESTS_IN_EDITOR = true;

        public const string DEF_SERVICE_NAME = "HB_Metrics";
        private ILiteCollection<MetricsEntry> metricsEntries;
        private FileX dbFile;
        private Stream stream;
        private LiteDatabase db;        

        public static SpotMetrics instance(object caller) => IoC.injectComp<SpotMetrics>(caller);

        /// <summary>
        /// Each app "run" has its own local database to use for recording metrics.
        /// Call this function at app start.
        /// </summary>
        /// <param name="p"></param>
        public void setup(Project p)
        {   
            try { 
                // Closes any database left open by an earlier setup call, so its stream is
                // released before a new file is opened.
                cleanup();
            } catch(Exception e) {
                Log.e(e);
            }
            try { 
                // The file name is the UTC start time, so each setup call gets its own db file and
                // never appends to an earlier run's file.
                dbFile = getMetricsFolder(p).getChild(DateTime.UtcNow.aEx_toReadableString() + ".db", true);
                // FileShare.Read lets the uploader read the file while this run still holds it
                // open for writing.
                stream = dbFile.getFileStream(FileMode.Create, FileAccess.ReadWrite, FileShare.Read); // do FileShare.Read, so uplodaer uploads even still running file
                db = LoadDb(stream);
                metricsEntries = getMetricsEntries(db);
                // If any earlier step threw, metricsEntries stays null and this insert fails
                // inside addAnnotation, where the exception is only logged.
                addAnnotation(Level.Info, "Metrics started", DEF_SERVICE_NAME);
            } catch(Exception e) {
                Log.e(e);    
            }
        }

        private static LiteDatabase LoadDb(Stream stream) => new LiteDatabase(new LiteDB.Engine.LiteEngine(new LiteDB.Engine.EngineSettings { DataStream = stream, Password = "<LITEDB_PASSWORD>" }), new BsonMapper() { IncludeFields = true });        
        /// <summary>
        /// The collection name is the field name "metricsEntries", so renaming the field changes
        /// which collection is read and written.
        /// </summary>
        private static ILiteCollection<MetricsEntry> getMetricsEntries(LiteDatabase db) => db.GetCollection<MetricsEntry>(nameof(metricsEntries));
        private static FileX getMetricsFolder(Project p)
        {
            var f = p.getProjectFolder(true).getChild(nameof(SpotMetrics), true);
            f.createDir();
            return f;
        }

        public void cleanup()
        {
            metricsEntries = null;
            db?.Dispose();
            db = null;
            stream?.Dispose();
            stream = null;
            dbFile = null;
        }

        /// <summary>
        /// Call this in very beginning of the app run / at very start, even before connect etc.
        /// Because on previous run the logging could have thrown an exception, leaving always one file not uploaded.
        /// Don't worry as we close the file streams anyway after logging done. 
        /// </summary>
        /// <param name="p"></param>
        public static void uploadAllMetricsFor(Project p)
        {
            try {
                // Closes the current run's database first, so its file is flushed and released
                // before it is uploaded along with the others.
                instance(p)?.cleanup(); // upload of current db still running (common case as its rare we have actual current runned state when crash happens...)
            } catch(Exception e) {
                Log.e(e);
            }

            // Each file is handled in its own try, so one failed upload does not stop the
            // remaining files.
            foreach (var dbFile in getMetricsFolder(p).getChildren().Filter(x => x.extension == "db")) {
                try {
                    uploadAndSendEmailForMetricsFile(p, dbFile);                                                            
                } catch(Exception e) {
                    Log.e(e);
                }
            }
        }

        private static void uploadAndSendEmailForMetricsFile(Project p, FileX dbFile)
        {
            // Files that already have a ".upload" marker are skipped, so calling this at every
            // start does not resend reports.
            if (!needsToBeUploaded(dbFile))
                return;
            
            // The report request is only sent after the upload succeeded, because it carries the
            // uploaded file's URL.
            uploadMetricsDbFile(p, dbFile, metricsUrl => {
                EmailContent x = new EmailContent();
                x.projectId = p.id;
                x.metricsUrl = metricsUrl;
                var sc = TourManager.getSlideContainer(p);
                if (sc != null) x.details = sc.dogWalkContainer;
                
                // The marker is written only when the report request succeeds; on any failure the
                // file stays unmarked and is retried on the next call.
                sendMetricsEmail(x, emailResult => {
                    // to tag it as already uploaded
                    getUploadInfoFile(dbFile).saveTextToFile(emailResult);
                });
            });
        }

        /// <summary>
        /// For "x.db" the marker is "x.db.upload" in the same folder.
        /// </summary>
        private static FileX getUploadInfoFile(FileX dbFile) => dbFile.parentDir.getChild(dbFile.name + ".upload", true);
        private static bool needsToBeUploaded(FileX dbFile)
        {
            return !getUploadInfoFile(dbFile).isNotNullAndExists();
        }

        public class EmailContent
        {            
            public string subject;
            public string metricsUrl;
            public string projectId;
            public DogWalkContainer details; // MT010
        }

        /// <summary>
        /// We have a default service name that we do not include in the lvl/msg string.
        /// </summary>
        public class MetricsEntry
        {
            [BsonId]
            public int id;
            /// <summary>
            /// The level is stored as its name string, so readers can accept level names they do
            /// not know yet.
            /// </summary>
            public string Lvl; // to preserve numeric values, store as string, not enum
            public string Msg;
            public string ServiceName;
            /// <summary>
            /// The timestamp is set when the entry object is created, in Unix time from UTC.
            /// </summary>
            public long Timestamp = DateTime.UtcNow.toUnixTimestamp();
        }


        // MT010
        /// <summary>
        /// We make this a public static function so a tool can resend emails.
        /// </summary>
        /// <param name="emailContent"></param>
        public static void sendMetricsEmail(EmailContent emailContent, Action<string> onDone)
        {
            var s = JsonHelper.newDefaultWriter();
            string emailContentJson = s.Write(emailContent); ;

            // In the editor with the flag set, no request is sent; onDone receives the JSON after
            // 200 ms, as if the server had replied.
            if (SystemHelper.isRunningInUnityEditor() && DO_FAKE_EMAIL_POST_REQUESTS_IN_EDITOR) {
                Task.Delay(200).ContinueWithV2(a => onDone(emailContentJson));                
                return;
            }
            
            var r = new UnityWebRequest(Constants.spotwalkMetricsMail, UnityWebRequest.kHttpVerbPOST) {
                downloadHandler = new DownloadHandlerBuffer(),
                useHttpContinue = false
            };
            r.setJsonBody(emailContentJson);
            // The 61000 timeout is one second longer than the server's 60 second limit for this
            // request.
            var resp = r.SendV2(61000); // 61 sec instead of 60 (corresponds to max timeout on server for this request)

            resp.onSuccess((string result) => onDone(emailContentJson));
            // On error onDone is never called, so no ".upload" marker is written and the file is
            // sent again later.
            resp.onError = e => Log.e(e);
        }
        
        private static void uploadMetricsDbFile(Project proj, FileX metricsFile, Action<string> onUploadDone)
        {            
            HoloRestHelper.uploadFileV2(metricsFile, HoloRestHelper.NewContext(proj, "application/prs.spotmetrics"),
            (url, x) => {
                onUploadDone(url);
            }, e => Log.e(e), -1);
        }

        // https://capnproto.org/language.html declare that fields of structs are initialized to their default.
        // Thus best if we use string and not enums to support future expansion (sending strings instead of enums means we can have old client and new new log levels)

        /// <summary>
        /// Store the metrics locally, so the app can still function even if it has no internet connection.
        /// </summary>
        internal void addAnnotation(Level level, string msg, string serviceName)
        {
            try {
                var e = new MetricsEntry() { Lvl = level.ToString() ?? "", Msg = msg, 
                    ServiceName = serviceName == DEF_SERVICE_NAME ? null : serviceName };
                metricsEntries.Insert(e);

                // remove upload-file info file to re-upload file 
                getUploadInfoFile(dbFile).aEx_delete(true);
            }
            catch (Exception e) {
                Log.e(e);
            }
        }
    }
}
