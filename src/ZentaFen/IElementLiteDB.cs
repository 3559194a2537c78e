namespace ZentaFen
{
    using com.zenterio.model;
    using JsonFx.Json;
    using LiteDB;
    using JsonReader = JsonFx.Json.JsonReader;
    using JsonWriter = JsonFx.Json.JsonWriter;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using UcHoloplayer.DataModel;
    using RenraVo.SimpleUi.Util;
    using UploadExceptions;
    using CaldaDor.DataModel;

    /// <summary>
    /// Local LiteDB storage of IElements and their pending mutations.
    /// </summary>
    public class IElementLiteDB : IDisposable
    {
        /// <summary>
        /// Used as the database password for both constructors, so changing it makes every existing
        /// database file unreadable.
        /// </summary>
        public const string LITE_DB_SALT = "LITE_DB_PASSWORD_PLACEHOLDER";

        public const string IELEMENT_DB_FILENAME = "IElementLiteDB.db";

        public const string IELEMENT_COLLECTION_NAME = "iElements";

        public const string IELEMENT_MUTATION_COLLECTION_NAME = "iElementsMutation";

        private LiteDatabase db;

        private ILiteCollection<IElement> iElements;

        private ILiteCollection<IElementMutation> iElementsMutations;

        /// <summary>
        /// Try to get an instance of the <see cref="IElementLiteDB"/> for the given <see cref="Project"/>.
        /// </summary>
        /// <param name="proj">the <see cref="Project"/> to get the <see cref="IElementLiteDB"/> from.</param>
        /// <exception cref="ModelDestroyedOrNullException">if the <see cref="Project"/> is destroyed or null.</exception>
        /// <returns>null if not <see cref="IElementManager"/> is available for this <see cref="Project"/></returns>
        public static IElementLiteDB instance(Project proj)
        {
            if (proj.isDestroyed())
            {
                throw Log.e("Project has been destroyed or null!");
            }

            var iManager = IElementManager.instance(proj);
            return iManager?.liteDBWrapper;
        }

        public IElementLiteDB(FileX saveTo)
        {
            saveTo.createDir();
            var saveToFile = saveTo.getChild(IELEMENT_DB_FILENAME, true);
            // IncludeFields makes the mapper store public fields as well as properties, since the
            // element types keep their data in fields.
            var mapper = new BsonMapper { IncludeFields = true };

            // Opens a writable file database; the zip constructor below opens a read-only stream
            // instead.
            ConnectionString dbConnectionPath = new ConnectionString(saveToFile.getFullPath());
            dbConnectionPath.Password = LITE_DB_SALT;
            this.db = new LiteDatabase(dbConnectionPath, mapper);
            this.createCollections();
        }

        /// <summary>
        /// If opening a collection throws, that collection is dropped and its field stays null, so
        /// later calls that use it without a null check will throw.
        /// </summary>
        private void createCollections()
        {
            try
            {
                this.iElements = this.db.GetCollection<IElement>(IELEMENT_COLLECTION_NAME);
            }
            catch (Exception e)
            {
                Log.e(e);
                this.db.DropCollection(IELEMENT_COLLECTION_NAME);
            }

            try
            {
                this.iElementsMutations = this.db.GetCollection<IElementMutation>(IELEMENT_MUTATION_COLLECTION_NAME);
            }
            catch (Exception e)
            {
                Log.e(e);
                this.db.DropCollection(IELEMENT_MUTATION_COLLECTION_NAME);
            }
        }

        /// <summary>
        /// Read-only variant: when the database file is missing, db and both collections stay null
        /// and only null-checking members stay usable.
        /// </summary>
        public IElementLiteDB(ZipFileX saveTo)
        {
            if (!((FileX)saveTo).isNotNullAndExists())
            {
                ((FileX)saveTo).createDir();
            }

            var saveToFile = ((FileX)saveTo).getChild(IELEMENT_DB_FILENAME, true) as ZipFileX;
            if (!((FileX)saveToFile).isNotNullAndExists())
            {
                return;
            }

            var mapper = new BsonMapper { IncludeFields = true };
            // Shared read access with FileAccess.Read, so any Insert or Update on this instance
            // fails.
            var fs = ((FileX)saveToFile).getFileStream(FileMode.Open, FileAccess.Read, FileShare.Read);
            this.db = new LiteDatabase(new LiteDB.Engine.LiteEngine(new LiteDB.Engine.EngineSettings { DataStream = fs, Password = LITE_DB_SALT }), mapper);
            this.createCollections();
        }

        public void purgeAllCollections()
        {
            this.db.DropCollection(IELEMENT_COLLECTION_NAME);
            this.db.DropCollection(IELEMENT_MUTATION_COLLECTION_NAME);
        }

        /// <summary>
        /// Update the rootId that was synchronized with the server if the <see cref="IElement"/> is still new / mutated.
        /// </summary>
        /// <param name="dbRootId">the new rootId.</param>
        internal void updateRootIdForAllMutableElements(string dbRootId)
        {
            // Returns quietly when the mutation collection could not be opened or the instance is
            // disposed.
            if (this.iElementsMutations == null)
            {
                return;
            }

            var rootIdKey = "rootUuid";
            // FindAll materialises the whole list first, so deleting a mutation inside the loop
            // does not disturb the iteration.
            this.iElementsMutations.FindAll().ForEach(x =>
            {
                if (x.modifiedFieldLists.ContainsKey(rootIdKey))
                {
                    // Even mutations with status "Modified" get rootUuid, so the server learns the
                    // new root on the next upload.
                    x.modifiedFieldLists[rootIdKey] = dbRootId;
                }
                else
                {
                    x.modifiedFieldLists.Add(rootIdKey, dbRootId);
                }

                this.iElementsMutations.Update(x);

                var element = this.iElements.FindById(x.uuid);
                if (element != null)
                {
                    element.rootUuid = dbRootId;
                    this.iElements.Update(element);
                }
                else if (!(x.modifiedFieldLists.ContainsKey("deleted") && Equals(x.modifiedFieldLists["deleted"], true)))
                {
                    // A mutation without its element cannot be uploaded unless it carries the
                    // deletion, so it is dropped.
                    Log.e("IElement is null but Mutation is not!");
                    this.removeMutationIElement(x.uuid);
                }
            });
        }

        internal bool removeMutationIElement(string uuid)
        {
            return this.iElementsMutations.Delete(uuid);
        }

        public List<string> getAllUuidsIElement()
        {
            var uuidsList = new List<string>();
            if (this.iElements.Count() == 0)
            {
                return uuidsList;
            }

            // The hash set removes entries equal by the element's equality; uuids are the ids, so
            // the result holds no duplicates.
            this.iElements.FindAll().ToHashSet().ForEach(x => uuidsList.Add(x.uuid));
            return uuidsList;
        }

        /// <summary>
        /// Save the <paramref name="ielement"/> and, unless <paramref name="localOnly"/> is set, create an <see cref="IElementMutation"/> for it.
        /// </summary>
        /// <param name="ielement">Element to save.</param>
        /// <param name="localOnly">flag to indicate whether this element needs to be saved for upload.</param>
        public void addIElement(IElement ielement, bool localOnly = false)
        {
            // Insert throws if the uuid already exists, because uuid is the document id.
            this.iElements.Insert(ielement);
            if (!localOnly)
            {
                // The mutation holds a full JSON round-trip of the element, so every field is sent
                // on upload, not only changed ones.
                this.addIElementMutation(ielement.uuid, new JsonFx.Json.JsonReader().Read<Dictionary<string, object>>(new JsonFx.Json.JsonWriter().Write(ielement)));
            }
        }

        /// <summary>
        /// Returns the IElement for the given <paramref name="id"/>.
        /// </summary>
        /// <param name="id">UUID of the IElement.</param>
        /// <returns>null if not available/not existing.</returns>
        public IElement getIElement(string id)
        {
            return this.iElements.FindById(id);
        }

        /// <summary>
        ///  Sets the <see cref="IElement.deleted"/> flag of the <see cref="IElement"/>.
        /// </summary>
        /// <param name="id">id of the <see cref="IElement"/>.</param>
        public void deleteIElement(string id)
        {
            // Throws NullReferenceException when no element has this id.
            var element = this.iElements.FindById(id);
            element.deleted = true;

            var elementStatus = this.iElementsMutations.FindById(id);
            // An element never uploaded ("New") leaves no trace; otherwise a mutation carrying
            // deleted = true stays so the server deletion can be uploaded after the local row is
            // gone.
            if (elementStatus != null && elementStatus.status == "New")
            {
                this.iElementsMutations.Delete(id);
            }
            else
            {
                this.updateIElementMutation(id, getDictObj(element));
            }

            this.iElements.Delete(id);
        }

        /// <summary>
        /// Updates an existing IElement.
        /// </summary>
        /// <param name="updatedIElement">the updated IElement.</param>
        /// <returns>True if the operation succeeded.</returns>
        public bool updateIElement(IElement updatedIElement)
        {
            // Update returns false when no document with this uuid exists; no mutation is then
            // recorded.
            bool updatedEnityInIElementsContainer = this.iElements.Update(updatedIElement);

            if (updatedEnityInIElementsContainer)
            {
                var success = this.updateIElementMutation(updatedIElement.uuid, getDictObj(updatedIElement));
                if (!success)
                {
                    Log.e("Failed updating ielement mutation!");
                }

                return success;
            }

            Log.e("failed updating iElement!");
            return false;
        }

        private static Dictionary<string, object> getDictObj(IElement iElement)
        {
            // Serialises then parses to get a plain key/value copy that LiteDB can store as a
            // document.
            return new JsonReader().Read<Dictionary<string, object>>(new JsonWriter().Write(iElement));
        }

        public bool existsIElement(string id)
        {
            return this.iElements.Exists(x => x.uuid == id);
        }

        public int iElementCount()
        {
            return this.iElements.Count();
        }

        /// <summary>
        /// Adds a new <see cref="IElementMutation"/> with the given <paramref name="modifiedData"/> for the <see cref="IElement"/> with <paramref name="uuid"/>.
        /// </summary>
        /// <param name="uuid">the UUID of the modified <see cref="IElement"/>.</param>
        /// <param name="modifiedData">the <see cref="IElement"/> data as <see cref="Dictionary"/></param>
        public void addIElementMutation(string uuid, Dictionary<string, object> modifiedData)
        {
            // Insert throws if a mutation for this uuid already exists; use updateIElementMutation
            // for existing ones.
            var elementMutation = new IElementMutation
            {
                uuid = uuid,
                status = "New",
                modifiedFieldLists = modifiedData
            };

            this.iElementsMutations.Insert(elementMutation);
        }

        /// <summary>
        /// Update the <see cref="IElementMutation"/> with the given <paramref name="modifiedData"/> for the <see cref="IElement"/> with <paramref name="uuid"/>.
        /// </summary>
        /// <param name="uuid">the UUID of the modified <see cref="IElement"/>.</param>
        /// <param name="modifiedData">the <see cref="IElement"/> data as <see cref="Dictionary"/></param>
        public bool updateIElementMutation(string uuid, Dictionary<string, object> modifiedData)
        {
            var elementMutation = this.iElementsMutations.FindById(uuid);

            if (elementMutation != null)
            {
                if (elementMutation.modifiedFieldLists == null)
                {
                    elementMutation.modifiedFieldLists = new Dictionary<string, object>();
                }

                // Merges key by key, so fields already pending stay and a "New" status is kept
                // rather than replaced by "Modified".
                modifiedData.ForEach(newData =>
                {
                    if (elementMutation.modifiedFieldLists.ContainsKey(newData.Key))
                    {
                        elementMutation.modifiedFieldLists[newData.Key] = newData.Value;
                    }
                    else
                    {
                        elementMutation.modifiedFieldLists.Add(newData.Key, newData.Value);
                    }
                });

                if (!this.iElementsMutations.Update(elementMutation))
                {
                    return false;
                }
            }
            else
            {
                // No pending mutation means the element already exists on the server, hence
                // "Modified".
                elementMutation = new IElementMutation
                {
                    uuid = uuid,
                    status = "Modified",
                    modifiedFieldLists = modifiedData
                };

                this.iElementsMutations.Insert(elementMutation);
            }

            return true;
        }

        public HashSet<IElementMutation> getIElementsToUpload()
        {
            // Null when the collection is unavailable, not an empty set.
            return this.iElementsMutations?.FindAll()?.ToHashSet();
        }

        /// <summary>
        /// Returns the uuids from the external list that are absent locally; null input gives an
        /// empty list.
        /// </summary>
        public List<string> iElementNotInTheList(IEnumerable<ChildrenElement> externListUuids)
        {
            List<string> notExistingList = new List<string>();
            if (externListUuids == null)
            {
                return notExistingList;
            }

            externListUuids.ForEach(x =>
            {
                if (this.iElements.FindById(x.uuid) == null)
                {
                    notExistingList.Add(x.uuid);
                }
            });

            return notExistingList;
        }

        /// <summary>
        /// Dispose of the database.
        /// </summary>
        public void Dispose()
        {
            // Collections are nulled too so later calls fail or return early instead of using a
            // closed database.
            this.db?.Dispose();
            this.db = null;
            this.iElements = null;
            this.iElementsMutations = null;
        }

        /// <summary>
        /// Repairs Image2d paths after the folder moved: a missing file is looked up by name in
        /// image2dFolder; if not found and no url exists to download it again, the element is
        /// deleted and its uuid added to deletedUuids.
        /// </summary>
        public void fixLiteDBIfNeeded(FileX image2dFolder, List<string> deletedUuids = null)
        {
            if (this.iElements == null)
            {
                throw new IElementLiteDBException($"during {nameof(this.fixLiteDBIfNeeded)} iElements is null!");
            }

            this.iElements.FindAll().ForEach(x =>
            {
                if (x is Image2d image2D)
                {
                    var strFromEntry = image2D.localImagePath;
                    if (!strFromEntry.isNullOrEmpty())
                    {
                        // Only the file name of the old path is reused, e.g. "/old/dir/abc.jpg" is
                        // searched as image2dFolder/abc.jpg.
                        var imgLocalFile = new FileX(image2D.localImagePath, true);
                        if (!imgLocalFile.isNotNullAndExists())
                        {
                            var nameFromPath = imgLocalFile.getFileName();
                            var newImg = image2dFolder.getChild(nameFromPath, true);
                            if (newImg.isNotNullAndExists())
                            {
                                image2D.localImagePath = newImg.path;
                                // Goes through updateIElement, so the new path is also queued in
                                // the mutation for upload.
                                this.updateIElement(image2D);
                            }
                            else
                            {
                                if (image2D.url.isNullOrEmpty())
                                {
                                    deletedUuids?.Add(image2D.uuid);
                                    this.deleteIElement(image2D.uuid);
                                }
                            }
                        }
                    }
                }
            });
        }
    }
}
