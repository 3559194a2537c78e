// Stand-in for the CAD system's plugin (the Revit/Navisworks add-in) that drives the uploader (BraneVio).
// As the plugin does, it writes each command's export to a new folder of its own (Holo_<time> in the
// given folder: a sheet picture, the views, slides.json and a metadata file), posts its commands to
// the uploader at http://localhost:5677/api/ and, listening at http://localhost:5688/api/, prints
// each message the uploader sends back (the alignment result of "Apply", the empty idle message of
// "Return to ..."). One command a message:
//   CadPlugin.exe align <folder>                   writes <folder>/Holo_<time>/sheet.png, sends mode=Align
//   CadPlugin.exe upload <folder> label|location   writes the sheet, the views, slides.json and metadata.json,
//                                                  sends mode=Uploading with that command
//   CadPlugin.exe listen <folder> [count]          prints the uploader's messages (all, or the first count);
//                                                  the last alignment is kept in <folder>/alignment.json
// An upload uses the kept alignment when there is one: its views go onto the aligned sheet of the
// uploader's project (that sheet's id, the two matrices). Without one it brings a sheet of its own.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class CadPlugin
{
    const string uploaderUrl = "http://localhost:5677/api/";
    const string pluginUrl = "http://localhost:5688/api/";
    const int sheetWidth = 1600, sheetHeight = 1000, faceSize = 256;
    // The plugin's own view positions on its sheet (fractions of the sheet, origin bottom left).
    static readonly float[][] viewPositions = { new[] { 0.25f, 0.4f }, new[] { 0.7f, 0.6f } };

    public static int Main(string[] args)
    {
        if (args.Length < 2) return usage();
        var folder = Path.GetFullPath(args[1]);
        Directory.CreateDirectory(folder);
        switch (args[0])
        {
            case "align":
                return send(new JObject { ["mode"] = 1, ["pluginJsonPath"] = writeSheet(newExportFolder(folder)) });
            case "upload":
                if (args.Length < 3 || (args[2] != "label" && args[2] != "location")) return usage();
                var slidesJson = writeExport(folder, args[2] == "location", out var metadataPath);
                return send(new JObject { ["mode"] = 2, ["pluginJsonPath"] = slidesJson, ["labelOrLocationCommand"] = args[2], ["pathToMetadataFile"] = metadataPath });
            case "listen":
                return listen(folder, args.Length > 2 ? int.Parse(args[2]) : int.MaxValue);
        }
        return usage();
    }

    static int usage()
    {
        Console.Error.WriteLine("usage: CadPlugin.exe align <folder> | upload <folder> label|location | listen <folder> [count]");
        return 2;
    }

    static int send(JObject command)
    {
        var body = command.ToString(Formatting.None);
        Console.WriteLine("plugin -> uploader " + uploaderUrl + " " + body);
        using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) })
        {
            try
            {
                var reply = client.PostAsync(uploaderUrl, new StringContent(body, Encoding.UTF8, "application/json")).Result;
                Console.WriteLine("uploader answered " + (int)reply.StatusCode + ": " + reply.Content.ReadAsStringAsync().Result);
                return reply.IsSuccessStatusCode ? 0 : 1;
            }
            catch (Exception e)
            {
                Console.WriteLine("uploader not reached: " + e.GetBaseException().Message);
                return 1;
            }
        }
    }

    static int listen(string folder, int count)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(pluginUrl);
        listener.Start();
        Console.WriteLine("plugin listening at " + pluginUrl);
        for (var i = 0; i < count; i++)
        {
            var context = listener.GetContext();
            var messageType = context.Request.QueryString["messageType"];
            var body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            Console.WriteLine("uploader -> plugin " + messageType + " " + body);
            var message = body.Trim().StartsWith("{") ? JObject.Parse(body) : new JObject();
            if (message["floorplanSlide"] is JObject sheet)
            {
                File.WriteAllText(Path.Combine(folder, "alignment.json"), body);
                Console.WriteLine("alignment: sheet " + sheet["sId"] + " '" + sheet["slideName"] + "' of " + message["pathToProject"]
                    + ", plugin sheet " + message["pluginSheetWidthInPixel"] + "x" + message["pluginSheetHeightInPixel"]
                    + ", " + ((sheet["floorplanDetails"]?["hotspotsV2"] as JArray)?.Count ?? 0) + " waypoints on it, "
                    + ((message["sidToMetadata"] as JArray)?.Count ?? 0) + " views");
            }
            var mode = messageType == "AlignmentMode" ? 1 : messageType == "UploadMode" ? 2 : 0;
            var answer = Encoding.UTF8.GetBytes(new JObject { ["status"] = "success", ["mode"] = mode, ["message"] = messageType + " received" }.ToString(Formatting.None));
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }
        // Closed without aborting and after a moment, so the last answer still reaches the uploader.
        Thread.Sleep(500);
        listener.Close();
        return 0;
    }

    /// A new folder for one command's export, as the plugin makes one for each (the uploader's project
    /// keeps pointing at the files of earlier exports).
    static string newExportFolder(string folder)
    {
        return Directory.CreateDirectory(Path.Combine(folder, "Holo_" + DateTime.Now.ToString("yyyy-MM-dd__HH_mm_ss_fffffff"))).FullName;
    }

    /// The sheet the plugin exports: a floor plan with outer walls and two rooms.
    static string writeSheet(string folder)
    {
        var path = Path.Combine(folder, "sheet.png");
        using (var bitmap = new Bitmap(sheetWidth, sheetHeight))
        using (var g = Graphics.FromImage(bitmap))
        using (var wall = new Pen(Color.Black, 12))
        {
            g.Clear(Color.White);
            g.DrawRectangle(wall, 100, 100, sheetWidth - 200, sheetHeight - 200);
            g.DrawLine(wall, sheetWidth / 2, 100, sheetWidth / 2, sheetHeight - 350);
            g.DrawLine(wall, 100, sheetHeight / 2, sheetWidth / 2 - 150, sheetHeight / 2);
            bitmap.Save(path, ImageFormat.Png);
        }
        Console.WriteLine("sheet written: " + path);
        return path;
    }

    /// The six cube faces of one 360 view, as the plugin renders them.
    static JArray writeCubeFaces(string folder, int view)
    {
        var faces = new JArray();
        for (var f = 0; f < 6; f++)
        {
            var path = Path.Combine(folder, "views", "view" + view, "face" + f + ".jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var bitmap = new Bitmap(faceSize, faceSize))
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.FromArgb(60 + 30 * f, 90 + 40 * view, 200 - 25 * f));
                bitmap.Save(path, ImageFormat.Jpeg);
            }
            faces.Add(new JObject { ["path"] = path.Replace('\\', '/') });
        }
        return faces;
    }

    /// Writes the export of an upload: the plugin's slide container (a sheet holding two views or two
    /// location markers) and the views' metadata. Returns the path of slides.json.
    static string writeExport(string folder, bool locationMarkers, out string metadataPath)
    {
        var alignmentFile = Path.Combine(folder, "alignment.json");
        var alignment = File.Exists(alignmentFile) ? JObject.Parse(File.ReadAllText(alignmentFile)) : null;
        var to = newExportFolder(folder);
        var firstId = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        var nodes = new JArray();
        var hotspots = new JArray();
        var metadata = new JArray();
        for (var i = 0; i < viewPositions.Length; i++)
        {
            var sId = firstId + 1 + i;
            var name = (locationMarkers ? "Location marker " : "View ") + (i + 1);
            var guid = Guid.NewGuid().ToString();
            var node = new JObject { ["slideName"] = name, ["sId"] = sId, ["metadata"] = new JObject { ["navisworksGuid"] = guid } };
            if (locationMarkers)
                node["labels"] = new JObject { ["used"] = new JArray { new JObject { ["name"] = "Location Marker" } } };
            else
                node["markerV3"] = new JObject { ["name"] = name, ["slices"] = new JArray { new JObject { ["dimX"] = 6, ["dimY"] = 1, ["localSources"] = writeCubeFaces(to, i + 1) } } };
            nodes.Add(node);
            hotspots.Add(new JObject { ["sId"] = sId, ["x"] = viewPositions[i][0], ["y"] = viewPositions[i][1] });
            metadata.Add(new JObject { ["sId"] = sId, ["guid"] = guid, ["sceneName"] = name });
        }
        var sheetPath = writeSheet(to);
        var floorplan = new JObject { ["size"] = new JObject { ["x"] = sheetWidth, ["y"] = sheetHeight }, ["hotspotsV2"] = hotspots };
        var sheet = new JObject { ["slideName"] = "Sheet", ["sId"] = firstId, ["slideNodes"] = nodes, ["floorplanDetails"] = floorplan };
        var export = new JObject { ["slideContainer"] = new JObject { ["slides"] = new JArray { sheet } } };
        if (alignment != null)
        {
            // The views go onto the sheet aligned in the uploader, placed through the alignment's matrices.
            sheet["sId"] = alignment["floorplanSlide"]["sId"];
            sheet["slideName"] = alignment["floorplanSlide"]["slideName"];
            export["autodeskLocalToWorld"] = alignment["autodeskLocalToWorld"];
            export["zenterioWorldToLocal"] = alignment["zenterioWorldToLocal"];
            export["pluginSheetWidthInPixel"] = (int)(double)alignment["pluginSheetWidthInPixel"];
            export["pluginSheetHeightInPixel"] = (int)(double)alignment["pluginSheetHeightInPixel"];
            Console.WriteLine("views placed on the aligned sheet " + sheet["sId"] + " of " + alignment["pathToProject"]);
        }
        else
        {
            floorplan["localPathToFloorplanImg"] = new JObject { ["path"] = sheetPath.Replace('\\', '/') };
        }
        var slidesPath = Path.Combine(to, "slides.json");
        File.WriteAllText(slidesPath, export.ToString(Formatting.Indented));
        metadataPath = Path.Combine(to, "metadata.json");
        File.WriteAllText(metadataPath, metadata.ToString(Formatting.Indented));
        Console.WriteLine("export written: " + slidesPath + " (" + nodes.Count + (locationMarkers ? " location markers" : " views") + "), " + metadataPath);
        return slidesPath;
    }
}
