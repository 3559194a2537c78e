/*
 * Tracks the state of one merge run between local, base and online SlideContainers. Callers push
 * and pop their position with visitObject and leaveObject, which must come in pairs, so the
 * current path can label what they find. registerNewMergeConflict collects conflicts in one list,
 * and signalMerge records that something was merged. The JSON reader and writer compare or copy
 * objects by their serialized text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.DataModel
{
  /// <summary>
  /// One step of the merge path: a type label and a name.
  /// </summary>
  public class PathObject
  {
    public string name;
    public string type;

    public PathObject(string type, string name)
    {
      this.name = name;
      this.type = type;
    }
  }

  public class MergeManager
  {
    List<MergeConflict> mergeConflicts = new List<MergeConflict>();
    Stack<PathObject> pathStack = new Stack<PathObject>();

    string currentPath = "";

    private JSONReader reader;
    private JSONWriter writer;
    private bool mergeHappened;

    public Dictionary<long, int> CurrentOrder { get; set; }

    public static Dictionary<long, int> SlideContainerOrder { get; set; }
    private Dictionary<long, int> lastOrder;

    public SlideContainer localRoot;
    public SlideContainer baseRoot;
    public SlideContainer onlineRoot;

    public bool locallyOrOnlineDeletedNoDeletionInMerge;
    public bool locallyOrOnlineDeletedJustNoDeletionWithSlides;
    
    public bool downloadAllSlideNodes;

    public MergeManager()
    {
      reader = RenraVo.SimpleUi.Util.IO.newDefaultJsonReader();
      writer = RenraVo.SimpleUi.Util.IO.newDefaultJsonWriter();
    }

    public void visitObject(string type, string name)
    {
      pathStack.Push(new PathObject(type, name));
      buildCurrentPath();
    }

    public void setRoots(SlideContainer localRoot, SlideContainer baseRoot, SlideContainer onlineRoot)
    {
      this.localRoot = localRoot;
      this.baseRoot = baseRoot;
      this.onlineRoot = onlineRoot;
    }
    
    public void leaveObject()
    {
      pathStack.Pop();
      buildCurrentPath();
    }

    /// <summary>
    /// The string is rebuilt on each push or pop. Stack enumeration runs from top to bottom, so
    /// prepending puts the root first. Pushing (Slide, A) and then (Node, B) gives " -&gt; Slide: A
    /// -&gt; Node: B".
    /// </summary>
    void buildCurrentPath()
    {
      currentPath = "";

      foreach (PathObject pathObject in pathStack)
      {
        currentPath = " -> " + pathObject.type + ": " + pathObject.name + currentPath;
      }
    }

    public string getCurrentPath()
    {
      return currentPath;
    }

    /// <summary>
    /// Peek throws InvalidOperationException when no object has been visited.
    /// </summary>
    public PathObject getCurrentPathObject()
    {
      return pathStack.Peek();
    }
    
    public List<MergeConflict> getAllMergeConflicts() {
      return mergeConflicts;
    }

    public void signalMerge()
    {
      mergeHappened = true;
    }

    public bool hasMergeChanges()
    {
      return mergeHappened;
    }

    public bool hasMergeConflicts()
    {
      return !mergeConflicts.isNullOrEmpty();
    }

    public MergeConflict registerNewMergeConflict()
    {
      MergeConflict mergeConflict = new MergeConflict();
      mergeConflicts.Add(mergeConflict);
      return mergeConflict;
    }
    
    [Obsolete("use only in unit tests")]
    public T cloneViaJson<T>(T original) {
      return reader.Read<T>(writer.Write(original));
    }
    
    /// <summary>
    /// Compares the serialized JSON text, so two separate instances that serialize identically
    /// count as needing no merge.
    /// </summary>
    public bool needsMerge<T>(T aObj, T bObj)
    {
      var bClone = writer.Write(aObj);
      var aClone = writer.Write(bObj);

      return bClone != aClone;
    }
  }
}
