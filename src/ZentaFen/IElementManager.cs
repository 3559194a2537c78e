/*
 * Manages a project's image elements (creating, looking up, deleting and resolving their files) on
 * top of the project's IElementLiteDB wrapper and the slide container from TourManager.
 * initIElementManager builds the wrapper (folder- or zip-backed), builds the manager, repairs
 * stale image paths, and registers a provider with IoC, so instance() can later look the manager
 * up without creating one. saveImage and deleteIElement keep three things in step: the database
 * record with its pending mutation, the slide's children UUID list, and the image files on disk.
 * Dispose releases the database wrapper and clears the project and folder references.
 */
namespace ZentaFen
{
    using com.zenterio.model;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using UcHoloplayer.DataModel;
    using UcHoloplayer.UI;
    using UcRest;
    using RenraVo.SimpleUi.Util;
    using RenraVo.SimpleUi.Util.Images;
    using CaldaDor.DataModel;

    /// <summary>
    /// Handler for IElements for the local, not for the DB most time.
    /// </summary>
    public class IElementManager : IDisposable
    {
        /// <summary>
        /// Read by IElementLiteDB.instance, so every caller that reaches the database through a
        /// Project goes through this field.
        /// </summary>
        public IElementLiteDB liteDBWrapper;

        protected Project project;

        protected IElementLiteDB liteDB;

        /// <summary>
        /// The "iElements" subfolder of the project folder, created by the constructor;
        /// getImage2DFolder nests the Image2D folder under it.
        /// </summary>
        private FileX elementFolder;

        protected string elementFolderName = "iElements";

        protected string image2DFolderName = "Image2D";

        /// <summary>
        /// Injector for this <see cref="iElementManagerInjector"/>.
        /// </summary>
        public object iElementManagerInjector;

        /// <summary>
        /// Create a new <see cref="IElementManager"/> instance for the given <see cref="Project"/> and register it as Singleton.
        /// </summary>
        /// <param name="proj">the <see cref="Project"/> for the instance.</param>
        /// <param name="initAsZipFileX">use a ZipFileX as database path.</param>
        /// <exception cref="Log.e"> if <paramref name="proj"/> has already been injected by this or another <see cref="IElementManager"/>.</exception>
        public static IElementManager initIElementManager(Project proj, bool initAsZipFileX = false)
        {
            // The lookup passes createIfNull false, so it only finds an already registered
            // manager; initializing the same Project instance twice therefore throws.
            if (instance(proj) != null)
            {
                throw Log.e($"proj {proj.id} has been injected!");
            }

            // This fresh object is the key the provider is registered under and is also stored on
            // the manager as its injector.
            var iElementManagerInjection = new object();
            IElementLiteDB elementLiteDb;

            IElementManager newIElementManagerObj;
            if (initAsZipFileX)
            {
                // The zip-backed database opens its file read-only through a stream; if the file
                // is absent, the constructor returns early and its collections stay null.
                elementLiteDb = new IElementLiteDB(proj.getProjectFolder(true) as ZipFileX);
                newIElementManagerObj = new IElementManager(proj, proj.getProjectFolder(true) as ZipFileX, elementLiteDb);
            }
            else
            {
                elementLiteDb = new IElementLiteDB(proj.getProjectFolder(true));
                newIElementManagerObj = new IElementManager(proj, proj.getProjectFolder(true), elementLiteDb);
            }

            newIElementManagerObj.iElementManagerInjector = iElementManagerInjection;
            try
            {
                // Relinks Image2d records whose local file is gone to a same-named file in the
                // Image2D folder, and deletes those that have neither a file nor a url. It throws
                // IElementLiteDBException when the collections are null, as after the early return
                // above; that exception is swallowed so the manager still gets registered.
                elementLiteDb.fixLiteDBIfNeeded(newIElementManagerObj.getImage2DFolder());
            }
            catch (UploadExceptions.IElementLiteDBException)
            {
            }

            // Answers only for the very Project instance passed in here. A different instance with
            // the same id throws when creation is requested; any other caller gets no result.
            IoC.registerProvider<IElementManager>(iElementManagerInjection, (pObject, createIfNull, onResult) =>
            {
                if (!(pObject is Project p))
                {
                    throw Log.e("Caller must be a project!");
                }

                if (proj == p)
                {
                    // exact instance injected and requested
                    onResult(newIElementManagerObj);
                }
                else if (proj.id == p.id && createIfNull)
                {
                    throw Log.e($"second IElementManager requested to be loaded for proj id={proj.id}");
                }
            });

            return newIElementManagerObj;
        }

        /// <summary>
        /// Returns an instance of the IElementManager.
        /// </summary>
        /// <param name="proj">the <see cref="Project"/> that is owner of this IElementManager.</param>
        /// <returns>The existing IElementManager or null.</returns>
        public static IElementManager instance(Project proj)
        {
            // With createIfNull false this never creates a manager, so it gives null when none is
            // registered for the project.
            return (IElementManager)IoC.inject<IElementManager>(proj, false);
        }

        public IElementManager(Project p, FileX projectFolder, IElementLiteDB liteDBWrapper)
        {
            this.project = p;

            this.elementFolder = projectFolder.getChild(this.elementFolderName, true);
            if (!this.elementFolder.isNotNullAndExists())
            {
                this.elementFolder.createDir();
            }

            this.liteDBWrapper = liteDBWrapper;
        }

        /// <summary>
        /// Get all <see cref="Image2d"/> from the database or <see cref="null"/> if not found.
        /// </summary>
        /// <param name="allUniqueIDs">List of <see cref="ChildrenElement"/> with the UUID of the Image2D's.</param>
        /// <returns>Enumerable</returns>
        public IEnumerable<Image2d> get2DImages(List<ChildrenElement> allUniqueIDs)
        {
            // Null or empty input yields null, not an empty sequence, so callers must check for
            // null.
            if (allUniqueIDs.isNullOrEmpty())
            {
                return null;
            }

            // UUIDs with no stored element are filtered out, so the result can be shorter than the
            // input.
            return allUniqueIDs.Map(x => this.getImage2D(x.uuid)).Filter(x => x != null);
        }

        public async Task<Image2d> saveImage(FileX imageToSave, string imageName, string imageNote, Slide saveToWaypoint)
        {
            // There may be no logged-in user; createNewImage2d then leaves creatorId null.
            UserManager um = await UserManager.InstanceV2Async(this);
            HoloUser currentUser = um.loggedInUser;
            // Resizing runs before createNewImage2d because that step renames the file and reads
            // its creation time for the timestamps.
            await ImageUtils.resize2dPhotoIfNeeded(imageToSave);
            Image2d img2d = this.createNewImage2d(currentUser, imageToSave, imageName, imageNote);

            // Both failures throw the same exception. When only the slide lookup fails, the
            // element and its "New" mutation are already in the database.
            if (this.saveIElementToDB(img2d))
            {
                if (this.updateChildrenGuidOfSlide(saveToWaypoint, img2d, true))
                {
                    return img2d;
                }
                else
                {
                    throw new SaveImage2DToLocalDatabaseException(img2d);
                }
            }
            else
            {
                throw new SaveImage2DToLocalDatabaseException(img2d);
            }
        }

        public virtual FileX getImage2DFolder()
        {
            var fo = this.elementFolder.getChild(this.image2DFolderName, true);
            if (!fo.isNotNullAndExists())
            {
                fo.createDir();
            }

            return fo;
        }

        /// <summary>
        /// Elements listed in notSavedinDatabase skip the database delete and the slide update;
        /// only their files are removed.
        /// </summary>
        public void deleteIElement(IElement iElementToDelete, Slide deleteOnWaypoint, List<IElement> notSavedinDatabase, Action<bool> onFinished)
        {
            if (!notSavedinDatabase.Contains(iElementToDelete))
            {
                // If the pending mutation is still "New", the wrapper drops it; otherwise it
                // records the deleted flag as a mutation. Either way the element record is
                // removed. The wrapper dereferences the stored record, so the element must exist
                // there.
                this.liteDBWrapper.deleteIElement(iElementToDelete.uuid);

                if (!this.updateChildrenGuidOfSlide(deleteOnWaypoint, iElementToDelete, false))
                {
                    Log.e($"IElement with ID {iElementToDelete.uuid} could not be deleted from Waypoint {deleteOnWaypoint.stringFromSlide()}");
                }
            }

            this.deleteFromLocalSystem(iElementToDelete);

            // Action objects also appear as nodes in the slide container; its status is refreshed
            // only when a node was actually removed.
            if (iElementToDelete.isActionObject)
            {
                if (deleteOnWaypoint.removeNodeByIdFromSlideContainer(TourManager.getSlideContainer(this.project), iElementToDelete.uuid))
                {
                    TourManager.getSlideContainer(this.project).updateStatus(this.project, null, null);
                }
            }

            onFinished(true);
        }

        public bool updateIElement(IElement updatedIElement)
        {
            return this.liteDBWrapper.updateIElement(updatedIElement);
        }

        public FileX getIElementFileX(IElement iElement, bool thumbnail = false, bool useDefaultFileName = false)
        {
            // The same base name serves both files, e.g. a full image "x.jpg" has its thumbnail at
            // "x.thm".
            var extension = thumbnail ? ".thm" : ".jpg";

            // An element must both be an Image2d object and carry the type string "Image2d";
            // anything else falls through to the Image2D folder.
            if (iElement is Image2d image2D && iElement.type == "Image2d")
            {
                // Remote-only image: the file name is the url's SHA1 hash plus the extension, or
                // the bare name when useDefaultFileName is set. The project root is checked first;
                // otherwise the Image2D folder path is returned even if no file exists there yet,
                // so it can serve as a download target.
                if (!image2D.url.isNullOrEmpty() && image2D.localImagePath.isNullOrEmpty())
                {
                    var imageFileName = useDefaultFileName ? image2D.name : image2D.url.aEx_GetSHA1Hash() + extension;

                    var newPath = this.project.getProjectFolder(true).getChild(imageFileName, false);
                    if (newPath.isNotNullAndExists())
                    {
                        return newPath;
                    }
                    else
                    {
                        return this.getImage2DFolder().getChild(imageFileName, false);
                    }
                }
                else
                {
                    if (!image2D.localImagePath.isNullOrEmpty())
                    {
                        // Strips the extension and appends the requested one, so "/p/a.jpg" asked
                        // for as a thumbnail becomes "/p/a.thm". Null is returned when that file
                        // does not exist.
                        var path2 = new FileX(Path.ChangeExtension(image2D.localImagePath, null), true);
                        var path = new FileX(path2.ToString() + extension, true);

                        if (path.isNotNullAndExists())
                        {
                            return path;
                        }
                    }

                    return null;
                }
            }
            else
            {
                // Non-image elements get the Image2D folder itself, not a file.
                return this.getImage2DFolder();
            }
        }

        public void downloadFullImage(Image2d image, Action<bool> onFinishDownload)
        {
            InternetConnectionHelper.hasInternet(hasInternet =>
            {
                if (!hasInternet)
                {
                    onFinishDownload(false);
                    return;
                }

                if (image.url.isNullOrEmpty())
                {
                    onFinishDownload(false);
                    return;
                }

                // For a local image whose full file is missing, getIElementFileX gives null, so
                // the target becomes localImagePath with ".jpg".
                var target = this.getIElementFileX(image, false) ?? new FileX(Path.ChangeExtension(image.localImagePath, ".jpg"), true);
                target.downloadFileAsync(image.url, true, savedFullImage =>
                {
                    // Success is judged by whether the file exists afterwards, not by the download
                    // call itself.
                    if (savedFullImage.isNotNullAndExists())
                    {
                        onFinishDownload(true);
                    }
                    else
                    {
                        onFinishDownload(false);
                    }
                }, 60);
            }, 1.5f);
        }

        private void deleteFromLocalSystem(IElement iElementToDelete)
        {
            if (iElementToDelete is Image2d && iElementToDelete.type == "Image2d")
            {
                // Removes both the full image and its thumbnail.
                this.getIElementFileX(iElementToDelete, false).aEx_delete(safeDeleteMode: true);
                this.getIElementFileX(iElementToDelete, true).aEx_delete(safeDeleteMode: true);
            }
        }

        private bool updateChildrenGuidOfSlide(Slide updateWaypoint, IElement iElement, bool addTo)
        {
            // The slide is looked up again by sId in the project's container, and that stored
            // entry is the one edited, not the passed object. If it is not found, the method
            // returns false without changes.
            var tourLogicEntryOnWaypoint = TourManager.getSlideContainer(this.project).getSlideForId(updateWaypoint.sId);
            if (tourLogicEntryOnWaypoint != null)
            {
                if (tourLogicEntryOnWaypoint.childrenUUIDs == null)
                {
                    tourLogicEntryOnWaypoint.childrenUUIDs = new ChildrenElements();
                }

                if (tourLogicEntryOnWaypoint.childrenUUIDs.elements == null)
                {
                    tourLogicEntryOnWaypoint.childrenUUIDs.elements = new List<ChildrenElement>();
                }

                if (addTo)
                {
                    // Appends without checking for an existing entry, so adding twice leaves
                    // duplicate children.
                    tourLogicEntryOnWaypoint.childrenUUIDs.elements.Add(new ChildrenElement(iElement.uuid, iElement.type));
                }

                if (!addTo)
                {
                    this.removeChildrenGuids(tourLogicEntryOnWaypoint, iElement);
                }

                // Runs after both adding and removing, so every change through here refreshes the
                // container status.
                TourManager.getSlideContainer(this.project).updateStatus(this.project, null, null);

                return true;
            }
            else
            {
                return false;
            }
        }

        private bool saveIElementToDB(IElement iElement)
        {
            this.liteDBWrapper.addIElement(iElement);
            // Success is judged by whether the UUID is found after the insert.
            return this.liteDBWrapper.existsIElement(iElement.uuid);
        }

        private void removeChildrenGuids(Slide sc_saveToWaypoint, IElement iElement)
        {
            if (sc_saveToWaypoint == null || sc_saveToWaypoint.childrenUUIDs == null || sc_saveToWaypoint.childrenUUIDs.elements.isNullOrEmpty())
            {
                return;
            }

            // Only the first matching child is removed; the break also stops the loop from running
            // on after Remove has shifted the list.
            for (int i = 0; i < sc_saveToWaypoint.childrenUUIDs.elements.Count; i++)
            {
                ChildrenElement child = sc_saveToWaypoint.childrenUUIDs.elements[i];
                if (child.uuid == iElement.uuid)
                {
                    sc_saveToWaypoint.childrenUUIDs.elements.Remove(child);
                    break;
                }
            }
        }

        private Image2d createNewImage2d(HoloUser currentUser, FileX imageToSave, string imageName, string imageNote)
        {
            var imageUuid = Guid.NewGuid().ToString();
            try
            {
                // The file is renamed to "<uuid>.jpg". If the rename returns null, it is copied
                // there with overwrite; if the rename throws, it is copied without overwrite.
                if (imageToSave.renameFile(imageUuid + ".jpg", false) == null)
                {
                    imageToSave.copyTo(imageToSave.parentDir.getChild(imageUuid + ".jpg", true), true);
                }
            }
            catch (Exception ex)
            {
                Log.e($"failed renaming failed={ex.Message}, will use copyTo instead");
                imageToSave.copyTo(imageToSave.parentDir.getChild(imageUuid + ".jpg", true), false);
            }

            var img2d = new Image2d
            {
                type = "Image2d",
                rootUuid = this.project.uuid.isNullOrEmpty() ? "-1" : this.project.uuid,
                uuid = imageUuid,
                creatorId = currentUser?.userId,
                modifiedAt = imageToSave.getCreationTime(true).toUnixTimestamp(),
                capturedAt = imageToSave.getCreationTime(true).toUnixTimestamp(),
                name = imageName,
                localImagePath = imageToSave.getFullPath(),
                description = imageNote,
            };

            return img2d;
        }

        private Image2d getImage2D(string x)
        {
            // A direct cast, so a stored element of another type under this UUID throws instead of
            // returning null.
            return (Image2d)this.liteDBWrapper.getIElement(x);
        }

        /// <summary>
        /// Dispose of the Manager
        /// </summary>
        public void Dispose()
        {
            // Disposing the wrapper closes its database; the manager cannot reach stored elements
            // afterwards.
            this.liteDBWrapper?.Dispose();
            this.liteDBWrapper = null;

            this.project = null;
            this.elementFolder = null;
        }

        /// <summary>
        /// Exception during saving of an <see cref="Image2d"/> to the local database.
        /// </summary>
        public class SaveImage2DToLocalDatabaseException : Exception
        {
            /// <summary>
            /// The <see cref="Image2d"/> that could not be saved.
            /// </summary>
            public Image2d image2DToSave { get; }

            public SaveImage2DToLocalDatabaseException() : base()
            {
            }

            public SaveImage2DToLocalDatabaseException(string message) : base(message)
            {
            }

            public SaveImage2DToLocalDatabaseException(string message, Exception inner) : base(message, inner)
            {
            }

            /// <summary>
            /// Builds its message from the element's UUID and keeps the element for the handler.
            /// </summary>
            public SaveImage2DToLocalDatabaseException(Image2d image2DToSave) : this($"Not able to save Image2D with UUID {image2DToSave.uuid} in local database!")
            {
                this.image2DToSave = image2DToSave;
            }
        }
    }
}
