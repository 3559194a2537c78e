/*
 * Checks whether a project and its slide tree have finished uploading, recursing from container to
 * slides, child slides, markers, slices, floorplans and nodes, and reporting false while a remote
 * url, hash or id is missing or local-only state remains. The IsTrue/IsFalse/AreEqual helpers pass
 * each condition through unchanged and log it only when the caller asks for assertions. Many
 * checks are joined with non-short-circuit & so every failing field is logged. && and early
 * returns appear where a later check would read through a null or where the first failure settles
 * the answer.
 */
using System;
using ZentaFen;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using static UcHoloplayer.DataModel.SlideNodesLoaderExtensions;
using CaldaDor.DataModel;

public static class AllAssetsUploadedExtensions {
	public static bool isProjectUploadFullyFinished(this Project self, bool showAssertionsIfNotFullyUploaded) {
		// Non-short-circuit & runs every check so each missing field gets logged, but a null
		// project stops at the first check and returns false.
		return
			IsTrue(self != null, showAssertionsIfNotFullyUploaded, "proj was null") &&
			IsTrue(self.hasValidId(), showAssertionsIfNotFullyUploaded, "proj has no valid id") &
			IsFalse(self.fileUrl.isNullOrEmpty(), showAssertionsIfNotFullyUploaded, "proj.fileUrl=" + self.fileUrl) &
			IsFalse(self.creatorId.isNullOrEmpty(), showAssertionsIfNotFullyUploaded, "proj.creatorId=" + self.creatorId);
	}

	public static bool allAssetsUploaded(this SlideContainer self, bool showAssertionsIfNotFullyUploaded) {
		// Uses && so a null container returns false without reading self.slides.
		var result = IsFalse(self == null, showAssertionsIfNotFullyUploaded) &&
		             IsFalse(self.slides == null, showAssertionsIfNotFullyUploaded);
		if (result) {
			// Each slide is checked together with its child slides; the first incomplete slide
			// ends the check, so later slides are neither visited nor logged.
			foreach (var slide in self.slides) {
				if (!allAssetsUploaded(slide, showAssertionsIfNotFullyUploaded, true)) {
					return false;
				}
			}
		}

		result =
			result &&
			(self.dogWalkContainer == null || allAssetsUploaded(self.dogWalkContainer));

		return result;
	}

	/// <summary>
	/// Returns true for a null container or one with no maps, otherwise false at the first map
	/// whose url is empty.
	/// </summary>
	static bool allAssetsUploaded(DogWalkContainer dogWalkContainer) {
		var result = true;
		if (dogWalkContainer == null ||
		    dogWalkContainer.maps.isNullOrEmpty()) {
			return result;
		}

		foreach (var map in dogWalkContainer.maps) {
			result =
				result &&
				!map.url.isNullOrEmpty();
			if (!result) {
				return false;
			}
		}

		return result;
	}

	public static bool allAssetsUploaded(this Slide self, bool showAssertionsIfNotFullyUploaded,
		bool checkChildrenAssetsAsWell) {
		// Runs before the null check; the ?. keeps a null slide from failing here so it can be
		// logged and rejected below.
		self?.throwExceptionWhenDestroyed();
		IsTrue(self != null, showAssertionsIfNotFullyUploaded);
		if (self == null) {
			return false;
		}

		var result = IsTrue(self.sId > 0, showAssertionsIfNotFullyUploaded);
		// Floorplan, location-marker and "NONE" slides may have no markerV3, but any marker they
		// do have must be complete; every other slide needs a complete marker.
		if (self.isFloorplanSlide() || self.isLocationMarkerSlide() || self.markerType == "NONE") {
			result = result &
			         (self.markerV3 == null ||
			          allAssetsUploaded(self.markerV3, showAssertionsIfNotFullyUploaded));
		}
		else {
			result = result &
			         (self.markerV3 != null &&
			          allAssetsUploaded(self.markerV3, showAssertionsIfNotFullyUploaded));
		}

		result = result &
		         (self.floorplanDetails == null || allAssetsUploaded(self.floorplanDetails, showAssertionsIfNotFullyUploaded));

		// Child slides are visited only when their nodes are loaded, and the first incomplete
		// child returns false at once.
		if (result && self.hasLoadedSlideNodes()) {
			if (checkChildrenAssetsAsWell) {
				var children = self.slideNodesV2;
				foreach (var child in children) {
					result = result && allAssetsUploaded(child, showAssertionsIfNotFullyUploaded, checkChildrenAssetsAsWell);
					if (!result) {
						return false;
					}
				}
			}

			// A floorplan slide whose child nodes are loaded never counts as finished.
			result = result && !self.isFloorplanSlide();
		}

		// A floorplan slide with child slides needs them unloaded, with both slideNodesSummary and
		// slideNodesUrl set; with none, slideNodesUrl must be empty. For example, no children but
		// a leftover slideNodesUrl gives false.
		if (self.isFloorplanSlide()) {
			if (!self.slideNodesV2NullOrEmpty()) {
				result = result && self.hasLoadedSlideNodes() == false;
				result = result && !self.slideNodesSummary.isNullOrEmpty();
				result = result && !self.slideNodesUrl.isNullOrEmpty();
			}
			else {
				result = result && self.slideNodesUrl.isNullOrEmpty();
			}
		}

		if (result && !self.nodes.isNullOrEmpty()) {
			// & keeps checking and logging every remaining node after one fails.
			foreach (var node in self.nodes) {
				result = result & allAssetsUploaded(node, showAssertionsIfNotFullyUploaded);
			}
		}

		return result;
	}

	public static bool allAssetsUploaded(this Node self, bool showAssertionsIfNotFullyUploaded) {
		var result = true;
		// Only 2dModel nodes need a fileUrl, and any attached issue's local thumbnail must no
		// longer exist; nodes of other types skip this block.
		if (self.type == "2dModel") {
			result = result & IsFalse(self.fileUrl.isNullOrEmpty(), showAssertionsIfNotFullyUploaded, "Missing Node.fileUrl");
			if (self.markupData != null && self.markupData.issue != null) {
				result = result & IsFalse(self.markupData.issue.thumbnailLocalSource.isNotNullAndExists(),
					          showAssertionsIfNotFullyUploaded, "Node.markupData.issue.thumbnailLocalSource still exists");
			}
		}

		// An attachFile command that has a value must carry urlToFile.
		if (self.command != null && self.command.name == "attachFile" && self.command.value != null) {
			result = result & IsFalse(self.command.value.urlToFile.isNullOrEmpty(), showAssertionsIfNotFullyUploaded,
				          "Missing Node.Command.value,urltoFile");
		}

		return result;
	}

	public static bool allAssetsUploaded(this Floorplan self, bool showAssertionsIfNotFullyUploaded) {
		// Uses & so a floorplan missing both url and md5hash logs both messages.
		var result = IsFalse(self.url.isNullOrEmpty(), showAssertionsIfNotFullyUploaded, "Missing Floorplan.url") &
		             IsFalse(self.md5hash.isNullOrEmpty(), showAssertionsIfNotFullyUploaded, "Missing Floorplan.md5hash");

		return result;
	}

	public static bool allAssetsUploaded(this MarkerV3 self, bool showAssertionsIfNotFullyUploaded) {
		var result = IsTrue(self != null, showAssertionsIfNotFullyUploaded);
		result = result & IsFalse(self.slices.isNullOrEmpty(), showAssertionsIfNotFullyUploaded);
		// When an original image is present, its dimensions must match the slice counts; this
		// check logs nothing.
		if (result && self.originalImage != null) {
			result = result && self.areDimensionsSameAsSliceCounts();
		}

		// Every slice is checked and logged, not just those up to the first failure.
		if (result) {
			foreach (var slice in self.slices) {
				result = result & allAssetsUploaded(slice, showAssertionsIfNotFullyUploaded);
			}
		}

		return result;
	}

	public static bool allAssetsUploaded(this SlicePack self, bool showAssertionsIfNotFullyUploaded) {
		var result = IsTrue(self != null, showAssertionsIfNotFullyUploaded);
		result = result & IsFalse(self.sources.isNullOrEmpty(), showAssertionsIfNotFullyUploaded);
		// Local sources are optional, but when present their count must match sources. For
		// example, 6 local and 4 uploaded logs "(exp)6!=4(act)" and fails.
		if (result && !self.localSources.isNullOrEmpty()) {
			result = result && AreEqual(self.localSources.Count, self.sources.Count, showAssertionsIfNotFullyUploaded);
		}

		if (result) {
			// Each uploaded source string must be non-empty.
			foreach (var source in self.sources) {
				result = result & IsFalse(source.isNullOrEmpty(), showAssertionsIfNotFullyUploaded);
			}
		}

		return result;
	}

	/// <summary>
	/// Returns the condition unchanged. It logs only when showErr is set and the condition is
	/// false, using "Assert failed" when no message is given.
	/// </summary>
	static bool IsTrue(bool condition, bool showErr, string err = null) {
		if (showErr && !condition) {
			Log.e(err.isNullOrEmpty() ? "Assert failed" : err);
		}

		return condition;
	}

	static bool IsFalse(bool condition, bool showErr, string err = null) {
		return IsTrue(!condition, showErr, err);
	}

	/// <summary>
	/// The default message puts the expected count first, matching the order in which callers pass
	/// the two counts.
	/// </summary>
	static bool AreEqual(int expected, int actual, bool showErr, string err = null) {
		return IsTrue(expected == actual, showErr, err.isNullOrEmpty() ? "(exp)" + expected + "!=" + actual + "(act)" : err);
	}
}
