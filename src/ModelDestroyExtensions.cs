/*
 * Tears down a project's in-memory model by nulling references, clearing collections and setting
 * numbers to -1. It walks from the project to its slide container, slides, child slides, markers,
 * slices, nodes, commands and floorplans. Project teardown also disposes the project's
 * IElementManager and unregisters its provider. isDestroyed reads the id and projectFileName that
 * Destroy nulls, and setSlideContainer tears down the old container before attaching a different
 * one.
 */
using System;
using ZentaFen;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;

public static class ModelDestroyExtensions {
	public static void Destroy(this Project p) {
		// The element manager is disposed first, while the project still has its id and other
		// fields set.
		destroyIElementManagerIfNeeded(p);
		p.id = null;
		destroyCurrentSlideContainer(p);
		p._projectPathV2 = null;
		p.projectFileName = null;
		p.fileUrl = null;
		p.thumbnailUrl = null;
		p.modifiedAt = ANY_NEGATIVE_INT;
		p.createdAt = ANY_NEGATIVE_INT;
		p.creatorId = null;
		p.accessLevel = null;
		if (p.currentUserRights != null) {
			p.currentUserRights.userId = null;
			p.currentUserRights.permissions.Clear();
			p.currentUserRights.permissions = null;
			p.currentUserRights = null;
		}

		if (p.tags != null) {
			p.tags.Clear();
			p.tags = null;
		}

		if (p.creatorRoles != null) {
			p.creatorRoles.Clear();
			p.creatorRoles = null;
		}

		if (p.featureRoles != null) {
			p.featureRoles.Clear();
			p.featureRoles = null;
		}

		p.sqftUsed = ANY_NEGATIVE_INT;
		p.address = null;
	}

	static void destroyIElementManagerIfNeeded(Project p) {
		var instance = IElementManager.instance(p);
		if (instance != null) {
			// The injector is read before Dispose so that the same one is passed to
			// unregisterProvider afterwards.
			var injector = instance.iElementManagerInjector;
			instance.Dispose();
			IoC.unregisterProvider<IElementManager>(injector);
		}
	}

	const int ANY_NEGATIVE_INT = -1;

	public static bool isDestroyed(this Project project) {
		// A project counts as destroyed when it is null or when both projectFileName and id are
		// null, which is the state Destroy leaves it in.
		return project == null || (project.projectFileName == null && project.id == null);
	}

	public static void setSlideContainer(this Project project, SlideContainer newSLideContainer) {
		// Passing the current container again keeps it; passing null or another container destroys
		// the current one first.
		if (project._jwSlideContainer != newSLideContainer) {
			destroyCurrentSlideContainer(project);
		}

		project._jwSlideContainer = (newSLideContainer);
	}

	/// <summary>
	/// Returns false when there is no container to tear down. Otherwise it destroys the slides,
	/// clears and drops the list, marks the container destroyed, detaches it from the project and
	/// returns true.
	/// </summary>
	public static bool destroyCurrentSlideContainer(this Project p) {
		var current = p._jwSlideContainer;
		if (current == null) {
			return false;
		}

		current.containerFileName = null;
		current.settings = null;
		current.premium = null;
		current.labels = null;
		if (!current.slides.isNullOrEmpty()) {
			current.slides.ForEach(destroySlide);
		}

		if (!current.slides.isNullOrEmpty()) {
			current.slides.Clear();
		}

		current.slides = null;
		current.destroyed = true;

		p._jwSlideContainer = null;
		return true;
	}

	public static void destroySlide(this Slide slide) {
		// Any exception is logged and swallowed, leaving the slide partly cleared with destroyed
		// still unset; a container teardown then carries on with the next slide.
		try {
			slide.slideType = null;
			slide.markerType = null;
			slide.markerUrl = null;
			// destroyMarker returns early on null, so slides without a marker pass through.
			slide.markerV3.destroyMarker();
			slide.markerV3 = null;
			// Child slides are destroyed recursively only when their nodes are loaded; otherwise
			// the list reference is just dropped.
			if (slide.hasLoadedSlideNodes()) {
				slide.slideNodesV2.ForEach(destroySlide);
			}

			slide.slideNodesV2 = null;
			if (!slide.nodes.isNullOrEmpty()) {
				slide.nodes.ForEach(destroy3dNode);
			}

			slide.nodes = null;
			destroyFloorplan(slide.floorplanDetails);
			slide.floorplanDetails = null;
			slide.destroyed = true;
		}
		catch (Exception e) {
			Log.e("failed to destroy slide=" + slide + ",err=" + e);
		}
	}

	static void destroy3dNode(Node n) {
		n.fileUrl = null;
		n.fileName = null;
		n.objFileName = null;
		n.animationKeyFrames = null;
		destroyCommand(n.command);
		n.command = null;
		n.position = null;
		n.rotation = null;
		n.scale = null;
		n.localSrc = null;
	}

	static void destroyCommand(HoloCommand c) {
		if (c == null) {
			return;
		}

		c.name = null;
		destroyCmdValue(c.value);
		c.value = null;
	}

	static void destroyCmdValue(HoloCommandValue value) {
		if (value == null) {
			return;
		}

		value.url = null;
		value.urlToFile = null;
		value.snapshotUrl = null;
		value.urlToAudio = null;
		value.localSrc = null;
	}

	static void destroyFloorplan(Floorplan fp) {
		if (fp == null) {
			return;
		}

		if (!fp.hotspotsV2.isNullOrEmpty()) {
			fp.hotspotsV2.ForEach(destroyFpItem);
		}

		fp.hotspotsV2 = null;
		fp.localPathToFloorplanImg = null;
		fp.url = null;
		fp.blobKey = null;
		fp.md5hash = null;
		fp.northDirections = null;
		fp.size = null;
		fp.gpsCoords = null;
	}

	static void destroyFpItem(FloorplanItem i) {
		// Coordinates are set to NaN, which compares unequal to every value, including itself.
		i.x = float.NaN;
		i.y = float.NaN;
	}

	public static void destroyMarker(this MarkerV3 markerV3) {
		if (markerV3 == null) {
			return;
		}

		markerV3.type = null;
		if (!markerV3.slices.isNullOrEmpty()) {
			markerV3.slices.ForEach(destroySlice);
		}

		markerV3.slices = null;
		markerV3.originalImage = null;
		markerV3.local360PhotosToUpload = null;
	}

	static void destroySlice(SlicePack s) {
		s.localSources = null;
		s.sources = null;
	}
}
