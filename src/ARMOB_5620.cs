

/*
 * Merges a base container against an online container with no separate local side. The merge
 * manager has locallyOrOnlineDeletedNoDeletionInMerge and downloadAllSlideNodes set. After
 * preprocessing, both containers are upgraded to the latest data model and the base wrapper is
 * finalized. The result is then finalized a second time through a JSON clone.
 */
using UcHoloplayer.DataModel;

using UnityEngine;

using RenraVo.SimpleUi.Util;

public class ARMOB_5620 : MonoBehaviour
{
	MergeManager cm = null;

	FileX slideJsonsFolder;

	SlideContainer baseSlideContainer = null;

	SlideContainer onlineSlideContainer = null;

	SlideContainerMergeable baseMergeable = null;
	SlideContainerMergeable onlineMergeable = null;

	void Start()
	{
		cm = new MergeManager()
		{
			locallyOrOnlineDeletedNoDeletionInMerge = true
			,
			downloadAllSlideNodes = true
		};

		var folder_f = IO.getFolderForUserFriendlyInteraction("Assets/Editor/UcMergeTests", mustPreExist_b: false, noUserInteraction_b: true);

		slideJsonsFolder = new FileX(folder_f, "ARMOB-5620", true);

		baseSlideContainer = new FileX(slideJsonsFolder, "localbase.json", true).loadJsonFile<SlideContainer>();
		onlineSlideContainer = new FileX(slideJsonsFolder, "online.json", true).loadJsonFile<SlideContainer>();


		// The base container is passed as both base and local, so only the online side can differ
		// from the base.
		MergeExtensions.preProcessContainersForMerge(baseSlideContainer, baseSlideContainer, onlineSlideContainer, cm, delegate
		{
			baseSlideContainer.updateSCToLatestDatamodel();
			onlineSlideContainer.updateSCToLatestDatamodel();
			baseMergeable = new SlideContainerMergeable(baseSlideContainer);
			onlineMergeable = new SlideContainerMergeable(onlineSlideContainer);
			var mergeResult = MergeExtensions.finalizeSCMerge(baseMergeable);
			// The finalized result is wrapped again, once from a JSON clone and once directly, and
			// the clone's wrapper is finalized a second time.
			var finalMerge = new SlideContainerMergeable(cm.cloneViaJson(mergeResult));
			var finalMerge2 = new SlideContainerMergeable(mergeResult);
			MergeExtensions.finalizeSCMerge(finalMerge);
		});
	}
}
