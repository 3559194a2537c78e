/*
 * Resolves the same three-way merge conflict twice from one set of loaded base, local and online
 * containers, once keeping local and once keeping online. Each run creates its own merge manager,
 * then preprocesses, wraps and merges the containers and resolves the first recorded conflict. It
 * then finalizes and reads the first two slides of the result and the first node of the first
 * slide.
 */
using UcHoloplayer.DataModel;

using UnityEngine;

using RenraVo.SimpleUi.Util;


public class ARWEB_13516 : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{
		var folder_f = IO.getFolderForUserFriendlyInteraction("Assets/Editor/UcMergeTests", mustPreExist_b: false, noUserInteraction_b: true);

		var slideJsonsFolder = new FileX(folder_f, "ARWEB-13516", true);

		var baseSlideContainer = new FileX(slideJsonsFolder, "base.json", true).loadJsonFile<SlideContainer>();
		var localSlideContainer = new FileX(slideJsonsFolder, "local.json", true).loadJsonFile<SlideContainer>();
		var onlineSlideContainer = new FileX(slideJsonsFolder, "online.json", true).loadJsonFile<SlideContainer>();

		// Both runs receive the same container instances rather than fresh loads, so any change
		// the local run makes to them is seen by the online run.
		localChoice(baseSlideContainer, localSlideContainer, onlineSlideContainer);
		onlineChoice(baseSlideContainer, localSlideContainer, onlineSlideContainer);
	}

	/// <summary>
	/// Follows the same steps as localChoice, except that the conflict is resolved with
	/// useOnlineVersion.
	/// </summary>
	static void onlineChoice(SlideContainer baseSlideContainer, SlideContainer localSlideContainer, SlideContainer onlineSlideContainer)
	{
		var cm = new MergeManager();


		MergeExtensions.preProcessContainersForMerge(baseSlideContainer, localSlideContainer, onlineSlideContainer, cm, delegate
		{
			var baseMergeable = new SlideContainerMergeable(baseSlideContainer);
			var localMergeable = new SlideContainerMergeable(localSlideContainer);
			var onlineMergeable = new SlideContainerMergeable(onlineSlideContainer);
			baseMergeable.merge(localMergeable, onlineMergeable, x => baseMergeable = x, cm);

			// Assumes the merge recorded at least one conflict. Only the first one is resolved.
			var conflict = cm.getAllMergeConflicts()[0];
			//---
			conflict.useOnlineVersion();
			//---
			var mergeResult = MergeExtensions.finalizeSCMerge(baseMergeable);

			// These indexes need at least two slides in the result and at least one node in the
			// first slide.
			var baseMergeResult = mergeResult.slides[0];
			var localMergeResult = mergeResult.slides[1];
			var storeMergeResult = baseMergeResult.slideNodesV2[0];
		});
	}

	static void localChoice(SlideContainer baseSlideContainer, SlideContainer localSlideContainer, SlideContainer onlineSlideContainer)
	{
		// A fresh manager keeps this run's conflicts apart from those of onlineChoice.
		var cm = new MergeManager();

		MergeExtensions.preProcessContainersForMerge(baseSlideContainer, localSlideContainer, onlineSlideContainer, cm, delegate
		{
			var baseMergeable = new SlideContainerMergeable(baseSlideContainer);
			var localMergeable = new SlideContainerMergeable(localSlideContainer);
			var onlineMergeable = new SlideContainerMergeable(onlineSlideContainer);
			baseMergeable.merge(localMergeable, onlineMergeable, x => baseMergeable = x, cm);

			var conflict = cm.getAllMergeConflicts()[0];
			//---
			conflict.useLocalVersion();
			//---
			var mergeResult = MergeExtensions.finalizeSCMerge(baseMergeable);

			var baseMergeResult = mergeResult.slides[0];
			var localMergeResult = mergeResult.slides[1];
			var storeMergeResult = baseMergeResult.slideNodesV2[0];
		});
	}
}
