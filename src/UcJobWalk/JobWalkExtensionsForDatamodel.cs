/*
 * Adds extension methods that keep floorplan north vectors, write captured 360 JPEG bytes into a
 * slide's marker folder, check whether every slice of a slide's marker has local files on disk,
 * and create waypoint nodes (show image, markup, go to slide) that are appended to a slide's node
 * list. Node creation starts in create2dImageNode, which sets position, type, scale and a fresh
 * id, and then fills in the display name, icon file and command. Icon files are copied from
 * StreamingAssets into the project folder the first time they are needed. The linking rules refuse
 * a slide as its own target and refuse a slide that a goto node already targets. The obsolete
 * methods collect every non-JSON file under the project folder and subtract the files needed
 * offline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UcHoloplayer.DataModel;
using UcJobWalk.Osc;
using UcModelLoader;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using CaldaDor.DataModel;

namespace UcJobWalk
{
    /// <summary>
    /// extension methods for holo-data models, that are only available from inside jobwalk.
    /// Use more common used holomodel-extensionsforDataModel if available - otherwise add them to the end of this file. 
    /// </summary>
    public static class JobWalkExtensionsForDatamodel
    {
        /// <summary>
        /// The north vector that has been retutrned by two 360 photo-captures
        /// </summary>
        /// <param name="floorplanDetails"></param>
        /// <returns></returns>
        public static Vector2 getFloorplanNorthVector(this Floorplan floorplanDetails)
        {
            // A null floorplan or a null or empty list of directions yields the zero vector
            // instead of an error.
            if (floorplanDetails == null ||
                floorplanDetails.northDirections.isNullOrEmpty())
            {
                return new Vector2();
            }

            // All stored directions are combined through getMedian instead of only the latest
            // capture being used.
            return floorplanDetails.northDirections.getMedian();
        }

        public static bool addFloorplanNorthVector(this Floorplan floorplanDetails, Vector2 northVec)
        {
            // A zero vector carries no direction, so it is rejected with false and the list is
            // left unchanged.
            if (northVec.Equals(Vector2.zero))
            {
                return false;
            }

            if (floorplanDetails == null)
            {
                floorplanDetails = new Floorplan();
            }

            // The direction list is created on first use, so adding works on a floorplan that has
            // none yet.
            if (floorplanDetails.northDirections == null)
            {
                floorplanDetails.northDirections = new List<Vector2>();
            }

            // Duplicates are kept; each successful call adds one more sample.
            floorplanDetails.northDirections.Add(northVec);
            return true;
        }
     

        /// <summary>
        /// Writes the JPEG into the marker's slice download folder under a timestamped name,
        /// records it as a related photo of the slide and returns the file; unlike saveToJpgAsync
        /// it neither creates markerV3 nor sets the sphere marker type, so the slide must already
        /// have a marker.
        /// </summary>
        public static FileX saveToJpg(this Slide slide, byte[] jpgBytes, FileX folder)
        {
            // When no local 360 photo list exists yet, an empty one is set and the marker gets its
            // default attributes before the first photo is stored.
            if (slide.markerV3.getLocal360Photos() == null)
            {
                slide.setLocalPhotosForMarkerV3(new List<LocalMarkerV3Photo>());
                slide.markerV3.setDefaultMarkerV3Attributes();
            }

            // For example, a timestamp of 1700000000 gives img1700000000.jpg.
            var filename = "img" + DateTime.Now.toUnixTimestamp() + ".jpg";
            // The marker is named after the new image, so each save renames it to the most recent
            // file.
            slide.markerV3.name = filename;
            // The target folder is created if needed before the file is written into it.
            var folder2 = slide.markerV3.getDownloadFolderForSlices(folder).createDirIfNeeded();

            var saved360Img = new FileX(folder2, filename);
            IO.saveToFile(saved360Img, jpgBytes);

            // The file is registered on the slide only after its bytes have been written.
            slide.addRelatedPhoto(saved360Img);
            return saved360Img;
        }
        
        
        /// <summary>
        /// Async variant that first makes sure a marker exists and marks the slide as a sphere
        /// slide; the write is awaited, so the photo is added to the slide only once the bytes are
        /// on disk.
        /// </summary>
        public static async Task<FileX> saveToJpgAsync(this Slide slide, byte[] jpgBytes, FileX folder)
        {
            if (slide.markerV3 == null) slide.markerV3 = new MarkerV3();
            slide.setSphereMarkerType();

            if (slide.markerV3.getLocal360Photos() == null)
            {
                slide.setLocalPhotosForMarkerV3(new List<LocalMarkerV3Photo>());
                slide.markerV3.setDefaultMarkerV3Attributes();
            }

            var filename = "img" + DateTime.Now.toUnixTimestamp() + ".jpg";
            slide.markerV3.name = filename;
            var folder2 = slide.markerV3.getDownloadFolderForSlices(folder).createDirIfNeeded();
            var saved360Img = new FileX(folder2, filename);
            await IO.saveToFileAsync(saved360Img, jpgBytes);
            slide.addRelatedPhoto(saved360Img);
         
            return saved360Img;
        }

        
        /// <summary>
        /// True only when the marker has at least one slice, each slice has at least one local
        /// source and each of those sources exists; the first gap found returns false.
        /// </summary>
        public static bool hasAllSlicesCreated(this Slide slide)
        {
            if (slide.markerV3 == null || slide.markerV3.slices.isNullOrEmpty()) return false;


            for (var i = 0; i < slide.markerV3.slices.Count; i++)
            {
                if (slide.markerV3.slices[i].localSources.isNullOrEmpty())
                {
                    return false;
                }

                for (var i_local = 0; i_local < slide.markerV3.slices[i].localSources.Count; i_local++)
                {
                    var slice = slide.markerV3.slices[i].localSources[i_local];
                    if (!slice.exists)
                    {
                        return false;
                    }
                }
            }


            return true;
        }

        /// <summary>
        /// Returns the slideNr held by the node's command value, or 0 when there is no command or
        /// no value; the command type is not checked.
        /// </summary>
        public static long getLinkedSlideIdFromGotoCommand(this Node s)
        {
            if (s.command == null || s.command.value == null)
            {
                return 0;
            }

            return s.command.value.slideNr;
        }


        /// <summary>
        /// Creates an image node whose attach-file command opens the given photo, gives it the
        /// show-image icon copied into the project folder, and appends it to the slide.
        /// </summary>
        public static Node addShowImageActionObject(this Slide self, Vector3 unityPos, FileX photoTaken,
            FileX projectFolder, float nodeScale = 5f)
        {
            var newNode = create2dImageNode(unityPos, nodeScale);
            newNode.displayName = "Show Image";

            newNode.fileName = getIconFileName(projectFolder, "ic_showImage.png");
            newNode.command = HoloCommand.newAttachFileCommand(photoTaken);
            newNode.localSrc = projectFolder.getChild(newNode.fileName);
            // Both timestamps get the same value, so a new node starts out with its modification
            // time equal to its creation time.
            newNode.createdAt = DateTime.Now.toUnixTimestamp();
            newNode.modifiedAt = newNode.createdAt;

            return self.addNode(newNode);
        }


        public static Node addMarkupNode(this Slide self, Vector3 unityPos,
            string markupTitle, string markupInfo,
            HoloUser creator,
            FileX projectFolder)
        {
            var newNode = CreateMarkupNode(unityPos, markupTitle, markupInfo, creator, projectFolder);

            return self.addNode(newNode);
        }

        /// <summary>
        /// Builds the markup node without attaching it; addMarkupNode is the variant that also
        /// appends it to the slide.
        /// </summary>
        public static Node CreateMarkupNode(Vector3 unityPos, string markupTitle, string markupInfo,
            HoloUser creator,
            FileX projectFolder, float nodeScale = 5f)
        {
            var newNode = create2dImageNode(unityPos, nodeScale);
            newNode.setMarkupData(markupTitle, markupInfo, creator);
            newNode.color = "#cb000f"; // tags ICON COMMENT -> old markuptool always has this color
            newNode.texSide = 2; //front
            newNode.fileName = getIconFileName(projectFolder, "ic_markup.png");
            newNode.localSrc = projectFolder.getChild(newNode.fileName);
            return newNode;
        }

        /// <summary>
        /// Fills in markup data on an existing node, creating that data if absent, stamps the
        /// modification time in UTC, and replaces the node's command with a show-info command that
        /// carries the title.
        /// </summary>
        public static void setMarkupData(this Node markupNode, string markupTitle, string markupInfo,
            HoloUser creator)
        {
            if (markupNode.markupData == null)
            {
                markupNode.markupData = new MarkupData();
            }

            markupNode.displayName = markupTitle;


            markupNode.markupData.isMarkup = true;
            markupNode.displayName = markupTitle;
            markupNode.markupData.description = markupInfo;
            markupNode.markupData.modifiedAt = DateTime.UtcNow.toUnixTimestamp();
            // Without a creator the author fields keep their earlier values; with one, the author
            // name is the first and last name joined by a single space.
            if (creator != null)
            {
                markupNode.markupData.authorId = creator.userId;
                markupNode.markupData.authorName = creator.name + " " + creator.lastName;
            }

            markupNode.command = HoloCommand.newShowInfoCommand(
                markupTitle); //title is shown as title when clicking on the waypoint
        }

        public static Node addGotoSlideActionObject(this Slide self, Vector3 unityPos, Slide slideToLinkTo,
            FileX projectFolder, float nodeScale = 5f)
        {
            var newNode = newGotoSlideNode(unityPos, slideToLinkTo, projectFolder, nodeScale);
            return self.addNode(newNode);
        }

        /// <summary>
        /// Appends the node as given and creates the list on first use; there is no duplicate
        /// check, and the same node is returned so calls can be chained.
        /// </summary>
        public static Node addNode(this Slide self, Node link)
        {
            if (self.nodes == null)
            {
                self.nodes = new List<Node>();
            }

            self.nodes.Add(link);
            return link;
        }

        /// <summary>
        /// Builds a go-to node whose command targets the linked slide's sId; besides the local icon
        /// file it also sets a remote icon address and a blob key.
        /// </summary>
        private static Node newGotoSlideNode(Vector3 unityPos, Slide slideToLinkTo,
            FileX projectFolder, float nodeScale = 5f)
        {
            var
                newNode = create2dImageNode(unityPos, nodeScale);

            newNode.displayName = "Go to Scene";

            newNode.fileName = getGotoSlideIconFileName(projectFolder);

            newNode
                .fileUrl = "https://files.iconhost.example/uploads/590f7856-ba15-4009-979a-c4e48d418932"; //better use icon asset from streamingassets
            newNode
                    .associatedBlobKey = "AMIfv97LnfGBDp73Xb2hHyp905SmmLQYje7V2RVeW-LaCA02tU_27UF19EX2IiZTvHSx68riWadk3a6DYIsj3GsbdpAiSU9uKYgp6KcYfJ6zwk6iP2O1VTQHn26p3q7DYzVsfk01GnxrHNnWG2n9KpbnU9rW9cnq99QlYakxEQ7ANkKRgyFVgns"
                ; //better use icon asset from streamingassets
            newNode.command =
                HoloCommand
                    .newGotoCommand(slideToLinkTo
                        .sId);
            return newNode;
        }

        /// <summary>
        /// Shared base for every node made here: stored on the server, typed as a 2D model from the
        /// dropped 2D tool, zero rotation, uniform scale with w set to 1 (nodeScale 5 gives (5, 5,
        /// 5, 1)) and a newly generated model id.
        /// </summary>
        private static Node create2dImageNode(Vector3 unityPos, float nodeScale)
        {
            var holoNode = new Node {storedOnServer = true};

            holoNode.SetUnityPosition(unityPos);
            holoNode.type = "2dModel";
            holoNode.modelSource = Node.SOURCE_DROPPED_2D_TOOL;
            holoNode.rotation = new Float4();
            holoNode.scale = new Float4(nodeScale, nodeScale, nodeScale, 1);
            holoNode.modelGUID = Node.generateNewNodeId();
            return holoNode;
        }

        /// <summary>
        /// The local file name is the SHA1 hash of the remote icon address, so each call resolves
        /// to the same file in the project folder.
        /// </summary>
        private static string getGotoSlideIconFileName(FileX projectFolder)
        {
            var nodeIconUrl = "https://files.iconhost.example/uploads/590f7856-ba15-4009-979a-c4e48d418932";
            var file = nodeIconUrl.aEx_GetSHA1Hash();
            var iconFile = new FileX(projectFolder, file);
            // The bundled icon is copied from StreamingAssets when the file is missing or empty,
            // so a zero-byte file left by an earlier write is replaced on the next call.
            if (!iconFile.isNotNullAndExists() || iconFile.sizeInBytes == 0)
            {
                var byteFile =
                    IO.readFileFromStreamingAssets("UcJobWalk/LinkIcon/ic_gotoSlide.png");

                IO.saveToFile(iconFile, byteFile);
            }

            return file;
        }

        /// <summary>
        /// Same copy-on-demand as above, but the bundled icon's own name is kept as the file name.
        /// </summary>
        private static string getIconFileName(FileX projectFolder, string usedIconFileName)
        {
            var iconFile = projectFolder.getChild(usedIconFileName);
            if (!iconFile.isNotNullAndExists() || iconFile.sizeInBytes == 0)
            {
                var byteFile = IO.readFileFromStreamingAssets("UcJobWalk/LinkIcon/" + usedIconFileName);

                IO.saveToFile(iconFile, byteFile);
            }

            return usedIconFileName;
        }


        /// <summary>
        /// A slide may not link to itself, nor to a slide that one of its nodes already targets
        /// with a goto command; with no nodes, every slide except itself is allowed. Because nodes
        /// without a command report 0, a target whose sId is 0 is refused whenever the slide has
        /// such a node.
        /// </summary>
        public static bool isAllowedToLinkToSlideX(this Slide self, Slide slideX)
        {
            if (slideX == self)
            {
                return false;
            }


            if (self.nodes.isNullOrEmpty()) return true;

            foreach (var link in self.nodes)
            {
                if (link.getLinkedSlideIdFromGotoCommand() == slideX.sId)
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// is used to display the slides that could be target of a new goto action
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static List<Slide> listOfLinkableSlides(this Slide s)
        {
            // Filters all slides of the parent through isAllowedToLinkToSlideX, which drops this
            // slide and the slides it already links to.
            return s.parent.slides.Where(slideX => s.isAllowedToLinkToSlideX(slideX)).ToList();
        }

        /// <summary>
        /// Floorplan variant: the candidates are the floorplan's slide nodes, but the rules are
        /// checked against activeSlide, the slide that would hold the link.
        /// </summary>
        public static List<Slide> listOfLinkableSlidesV3(this Slide s, Slide activeSlide)
        {
            // A caller that is not a floorplan slide only causes an error log; the method carries
            // on.
            if (!s.isFloorplanSlide())
            {
                Debug.LogError("list of linkable slides must be called by a floorplan slide: " + s.slideType);
            }

            var result = new List<Slide>();

            // A floorplan without slide nodes yields an empty list, not null.
            if (!s.hasSlideNodes())
            {
                return result;
            }


            foreach (Slide sl in s.slideNodesV2)
            {
                if (activeSlide.isAllowedToLinkToSlideX(sl))
                {
                    result.Add(sl);
                }
            }

            return result;
        }

        /// <summary>
        /// True when at least one slide, or one slide node nested directly under a slide, has local
        /// photos.
        /// </summary>
        public static bool hasLocalPhotosToBeUploaded(this SlideContainer t)
        {
            return t.getSlidesWithMoreThanOneLocalPhoto().Count > 0;
        }

        /// <summary>
        /// The filter used is hasOneOrMoreLocalPhotos, applied first to the top-level slides and
        /// then to one level of slideNodesV2 under each slide; a null or empty slide list yields an
        /// empty result.
        /// </summary>
        public static List<Slide> getSlidesWithMoreThanOneLocalPhoto(this SlideContainer t)
        {
            var localPhotos = new List<Slide>();
            List<Slide> slides = t.getSlides();
            if (slides.isNullOrEmpty())
            {
                return localPhotos;
            }

            localPhotos.AddRange(slides.Where(s => s.hasOneOrMoreLocalPhotos()));

            foreach (var slide in slides)
            {
                if (slide.slideNodesV2.isNullOrEmpty())
                {
                    continue;
                }

                localPhotos.AddRange(slide.slideNodesV2.Where(s => s.hasOneOrMoreLocalPhotos()));
            }

            return localPhotos;
        }


        /// <summary>
        /// Marked obsolete with the error flag, so any reference to it fails to build; it computes
        /// all of the project's files on the device minus the files needed to work offline.
        /// </summary>
        [Obsolete("use func in AlgoCollectAllNotNeededFiles instead", true)]
        public static HashSet<FileX> getUnusedFiles(this SlideContainer slideContainer, Project holoProject)
        {
            var allFilesFound = holoProject.getAllFilesOnDevice();
            var neededFiles = slideContainer.getAllFilesNeededToWorkOffline(holoProject.getProjectFolder(true), holoProject);

            allFilesFound.ExceptWith(neededFiles);
            return allFilesFound;
        }

        [Obsolete("use func in AlgoCollectAllNotNeededFiles instead", true)]
        private static HashSet<FileX> getAllFilesOnDevice(this Project holoProject)
        {
            var allFilesFound = new HashSet<FileX>();
            // Only top-level entries with a json extension are dropped; json files inside
            // subfolders are still collected.
            var projectFolder = holoProject.getProjectFolder(true).getChildren()
                .Where(child => !child.extension.Equals("json")).ToList();
            addFilesFromFolders(allFilesFound, projectFolder);

            return allFilesFound;
        }

        [Obsolete("use func in AlgoCollectAllNotNeededFiles instead", true)]
        private static void addFilesFromFolders(HashSet<FileX> allFilesFound, List<FileX> folders)
        {
            // Recurses into non-empty directories and adds only files; the HashSet drops
            // duplicates.
            folders.ForEach(child =>
            {
                if (child.isFile())
                {
                    allFilesFound.Add(child);
                }
                else if (child.isDirectory() && !child.getChildren().isNullOrEmpty())
                {
                    addFilesFromFolders(allFilesFound, child.getChildren());
                }
            });
        }
    }
}
