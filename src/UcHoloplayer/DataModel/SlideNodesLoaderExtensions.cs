/*
 * Extension methods for two jobs: offering each project's slides a single SlideNodesLoader through
 * IoC, and counting and summarizing a slide's child slide nodes. The provider key is stored on the
 * project's slideNodesLoaderProvider, so the provider is registered once until unregistering
 * clears the key. The counting methods read slideNodesV2 when it is loaded and fall back to
 * slideNodesSummary otherwise. The summary is a flat list built by FillWith that holds each direct
 * child followed by all of its descendants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using ZentaFen;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;

namespace UcHoloplayer.DataModel
{
public static class SlideNodesLoaderExtensions
{
	/// <summary>
	/// Provides the loader only to live slides of a live project with a loaded container, and only
	/// when the slide's parent is the container passed in at registration time.
	/// </summary>
	[Obsolete("use V2")]
	public static void registerSlideNodesLoaderProvider(
          this Project holo
        , SlideContainer slideContainer
	)
	{
		// A second call does nothing. The new object serves only as the key that unregistering
		// needs.
		if (holo.slideNodesLoaderProvider != null) return;
		holo.slideNodesLoaderProvider = new object();
		// One loader is created per registration and handed to every requester that passes the
		// checks.
		var slideNodesLoader = new SlideNodesLoader(holo.getProjectFolder());
		IoC.registerProvider<SlideNodesLoader>(holo.slideNodesLoaderProvider, (requester, createIfNull, provideSlideNodesLoader) =>
		{
			var sheetStally = requester as Slide;
			if(sheetStally == null)
			{
				Log.e("A requester asked for the slideNodesLoader that was not a slide. requester=" + requester);
				return;
			}

			if(sheetStally.slideType == null)
			{
				Log.e("slide "+ sheetStally +" is already destroyed. Can't register provider");
				return;
			}

			if(holo.isDeleted)
			{
				Log.e("holo is deleted! Can't register provider! holo=" + holo);
				return;
			}

			if (!holo.isSlideContainerLoaded())
			{
				Log.e("A requester asked for the slideNodesLoader while the slide container was unloaded. Holo: " + holo);
				return;
			}

			// A slide with no parent is turned away without logging. All other rejections are
			// logged and never call the provide callback.
			if(sheetStally.parent == null) return;
			
			if(sheetStally.parent == slideContainer)
				provideSlideNodesLoader(slideNodesLoader);
		});
	}

	public static void registerSlideNodesLoaderProviderV2(
		this Project holo
	)
	{
		if (holo.slideNodesLoaderProvider != null) return;
		holo.slideNodesLoaderProvider = new object();
		var slideNodesLoader = new SlideNodesLoader(holo.getProjectFolder());
		IoC.registerProvider<SlideNodesLoader>(holo.slideNodesLoaderProvider, (requester, createIfNull, provideSlideNodesLoader) =>
		{
			var sheetStally = requester as Slide;
			if (sheetStally == null)
			{
				Log.e("A requester asked for the slideNodesLoader that was not a slide. requester=" + requester);
				return;
			}

			if (sheetStally.slideType == null)
			{
				Log.e("slide " + sheetStally + " is already destroyed. Can't register provider");
				return;
			}

			if (holo.isDeleted)
			{
				Log.e("holo is deleted! Can't register provider! holo=" + holo);
				return;
			}

			if (!holo.isSlideContainerLoaded())
			{
				Log.e("A requester asked for the slideNodesLoader while the slide container was unloaded. Holo: " + holo);
				return;
			}

			if (sheetStally.parent == null) return;

			// V2 looks up the container on each request instead of capturing one at registration,
			// so it follows the container the TourManager currently holds.
			if (sheetStally.parent == TourManager.getSlideContainer(holo))
				provideSlideNodesLoader(slideNodesLoader);
		});
	}


	public static void unregisterSlideNodesLoaderProvider(this Project holo)
	{
		// Errors from IoC are logged and swallowed. The key is cleared in every case, so a later
		// register call creates a fresh provider.
		try
		{
			if (holo.slideNodesLoaderProvider != null)
				IoC.unregisterProvider<SlideNodesLoader>(holo.slideNodesLoaderProvider);
		}
		catch (Exception e)
		{
			Log.e(e);
		}
		holo.slideNodesLoaderProvider = null;
	}

	/// <summary>
	/// For sId 42 this resolves to projectFolder/42/slideNodesOf42.json.
	/// </summary>
	public static FileX getExtractedSlideNodesFile(this Slide self, FileX projectFolder)
	{
		return projectFolder
			.getChild(self.sId+"") 
			.getChild("slideNodesOf" + self.sId + ".json");
	}

	public static void clearSlideNodesSummary(this Slide self)
	{
		self?.throwExceptionWhenDestroyed();

		if(self.slideNodesSummary.isNullOrEmpty())
		{
			self.slideNodesSummary = null;
			return;
		}

		// Each entry is reset before the list is cleared, so anything still holding an entry sees
		// sId -1.
		foreach(var sum in self.slideNodesSummary)
			clearSlideSummary(sum);
		
		self.slideNodesSummary.Clear();
		self.slideNodesSummary = null;
	}

	public static bool slideNodesV2NullOrEmpty(this Slide self)
	{
		return self.slideNodesCount() == 0;
	}

	public static int slideNodesCount(this Slide self, bool countIndirectChildren = false)
    {
        self?.throwExceptionWhenDestroyed();

        if (!self.hasSlideNodes())
            return 0;
        
        // With nodes loaded, the recursive count adds every descendant. For example, two children
        // with three children each gives 2 + 6 = 8. The summary branch ignores
        // countIndirectChildren, and its count already includes descendants.
        if (self.hasLoadedSlideNodes())
        {
            if (!countIndirectChildren) return self.slideNodesV2.Count;
            var count = 0;
            foreach (var child in self.slideNodesV2)
                count += child.slideNodesCount(true);

            return self.slideNodesV2.Count + count;
        }

        return self.slideNodesSummary.Count;
    }
	
	public static int slideNodesCount(this SlideContainer self, bool countIndirectChildren = false)
	{
		int count = 0;
		foreach (Slide slide in self.slides)
			count += slide.slideNodesCount(countIndirectChildren);
		return count;
	}

	/// <summary>
	/// Counts waypoints that are not location markers. The summary lists direct children and their
	/// descendants as separate entries. Subtracting each direct child's slideNodeSIds length
	/// therefore leaves only the direct children: a waypoint with two captures gives 3 entries
	/// minus 2, which is 1.
	/// </summary>
	public static int CountUsedWaypointsForVpm(this Slide sheet)
    {
        sheet?.throwExceptionWhenDestroyed();

        var count = 0;
        var subCount = 0;

        if (!sheet.hasSlideNodes()) return 0;

        if (!sheet.hasLoadedSlideNodes())
        {
            foreach (var child in sheet.slideNodesSummary)
            {
                if (!child.usedLabels.isNullOrEmpty()
                    && child.usedLabels.Contains("Location Marker"))
                    continue;

                subCount += child.slideNodeSIds?.Length ?? 0;
                count++;
            }
            return count - subCount;
        }

        foreach (var child in sheet.slideNodesV2)
        {
            if (!child.isLocationMarkerSlide())
                count++;
        }

        return count;
    }

	/// <summary>
	/// A waypoint's captures are its children plus the waypoint itself, so a waypoint with two
	/// children gives 3. The result is the largest such value among non-marker waypoints.
	/// </summary>
	public static int GetUsedMaxCapturesPerWaypoint(this Slide sheet)
    {
        sheet?.throwExceptionWhenDestroyed();

        var max = 0;

        if (!sheet.hasSlideNodes()) return 0;

        if (!sheet.hasLoadedSlideNodes())
        {
            foreach (var child in sheet.slideNodesSummary)
            {
                if (!child.usedLabels.isNullOrEmpty()
                    && child.usedLabels.Contains("Location Marker"))
                    continue;

                var temp = (child.slideNodeSIds?.Length ?? 0) + 1;
                if (temp > max) max = temp;
            }
            return max;
        }

        foreach (var child in sheet.slideNodesV2)
        {
            if (!child.isLocationMarkerSlide())
            {
                var temp = (child.slideNodesV2?.Count ?? 0) + 1;
                if (temp > max) max = temp;
            }
        }

        return max;
    }

	public static int hotspotsCount(this Slide self)
	{
		if (self.floorplanDetails == null || self.floorplanDetails.hotspotsV2 == null)
			return 0;
		return self.floorplanDetails.hotspotsV2.Count;
	}

	private static void clearSlideSummary(SlideSummary self)
	{
		self.sId = -1;
		self.slideName = null;
		self.timeStamp = -1;
		self.usedLabels = null;
	}

	/// <summary>
	/// The list is filled depth-first: each top-level slide is followed by its descendants, and
	/// only the top-level slides are added with isTimetravelChild false.
	/// </summary>
	public static SlideNodesSummary FillWith(this SlideNodesSummary self, List<Slide> slideNodes)
	{
		foreach(var childPosDirSheet in slideNodes)
		{
			self.Add(new SlideSummary().FillWith(childPosDirSheet, isTimetravelChild: false));
			addSlideNodesSummaryOfChildren(self, childPosDirSheet);
		}
		return self;
	}

	private static void addSlideNodesSummaryOfChildren(SlideNodesSummary self, Slide s)
    {
		if (s.slideNodesV2.isNullOrEmpty()) return;

        foreach (var childPosDirSheet in s.slideNodesV2)
        {
            self.Add(new SlideSummary().FillWith(childPosDirSheet, isTimetravelChild: true));
            addSlideNodesSummaryOfChildren(self, childPosDirSheet);
        }
    }

	public static SlideSummary FillWith(this SlideSummary self, Slide s, bool isTimetravelChild)
	{
		self.sId = s.sId;
		self.timeStamp = s.timeStamp;
		// Only top-level slides and location markers get a name and child ids. Deeper descendants
		// keep just id, timestamp and labels, which the waypoint counters rely on.
		if (!isTimetravelChild || s.isLocationMarkerSlide())
		{
			self.slideName = s.slideName;
			if (s.slideNodesV2 != null) self.slideNodeSIds = s.slideNodesV2.Map(x => x.sId).ToArray();
		}
		if (s.labels != null && !s.labels.used.isNullOrEmpty())
			self.usedLabels = toArray(s.labels.used);
		s.slideName = s.slideName;
		return self;
	}

	private static string[] toArray(List<Label> used)
	{
		return used.Map(x => x.name).ToArray();
	}
}
}
