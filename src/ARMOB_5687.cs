/*
 * Loads base, online and local containers from one fixture folder and runs a single three-way
 * merge with downloadAllSlideNodes enabled. Wrapping, merging and finalizing happen inside the
 * preprocessing callback. No conflict is resolved before finalizing.
 */
using UcHoloplayer.DataModel;

using UnityEngine;

using RenraVo.SimpleUi.Util;

public class ARMOB_5687 : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		var cm = new MergeManager()
		{
			downloadAllSlideNodes = true
		};

		var folder_f = IO.getFolderForUserFriendlyInteraction("Assets/Editor/UcMergeTests", mustPreExist_b: false, noUserInteraction_b: true);

		var slideJsonsFolder = new FileX(folder_f, "ARMOB-5687", true);

		var baseSlideContainer = new FileX(slideJsonsFolder, "base.json", true).loadJsonFile<SlideContainer>();
		var onlineSlideContainer = new FileX(slideJsonsFolder, "online.json", true).loadJsonFile<SlideContainer>();
		var localSlideContainer = new FileX(slideJsonsFolder, "local.json", true).loadJsonFile<SlideContainer>();

		MergeExtensions.preProcessContainersForMerge(baseSlideContainer, localSlideContainer, onlineSlideContainer, cm, delegate
		{
			var baseMergeable = new SlideContainerMergeable(baseSlideContainer);
			var onlineMergeable = new SlideContainerMergeable(onlineSlideContainer);
			var localMergeable = new SlideContainerMergeable(localSlideContainer);
			// The lambda replaces the local baseMergeable with the merged wrapper, which is the
			// object finalizeSCMerge then receives.
			baseMergeable.merge(localMergeable, onlineMergeable, x => baseMergeable = x, cm);

			var mergeResult = MergeExtensions.finalizeSCMerge(baseMergeable);
		});
	}
}
