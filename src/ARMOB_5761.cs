/*
 * Loads base, online and local containers from a fixture folder and preprocesses them with a
 * default merge manager. Inside the callback it wraps each container in a mergeable. No merge or
 * finalize step runs, and the wrappers stay in fields of the component.
 */
using UcHoloplayer.DataModel;

using UnityEngine;

using RenraVo.SimpleUi.Util;

public class ARMOB_5761 : MonoBehaviour
{

	MergeManager cm = null;

	FileX slideJsonsFolder;

	SlideContainer baseSlideContainer = null;

	SlideContainer onlineSlideContainer = null;
	SlideContainer localSlideContainer = null;

	SlideContainerMergeable baseMergeable = null;
	SlideContainerMergeable onlineMergeable = null;
	SlideContainerMergeable localMergeable = null;

	void Start()
	{
		cm = new MergeManager();

		var folder_f = IO.getFolderForUserFriendlyInteraction("Assets/Editor/UcMergeTests", mustPreExist_b: false, noUserInteraction_b: true);

		slideJsonsFolder = new FileX(folder_f, "ARMOB-5761", true);

		baseSlideContainer = new FileX(slideJsonsFolder, "base.json", true).loadJsonFile<SlideContainer>();
		onlineSlideContainer = new FileX(slideJsonsFolder, "online.json", true).loadJsonFile<SlideContainer>();
		localSlideContainer = new FileX(slideJsonsFolder, "local.json", true).loadJsonFile<SlideContainer>();

		// The callback reads the containers from the fields assigned just above, so they must be
		// loaded before this call.
		MergeExtensions.preProcessContainersForMerge(baseSlideContainer, localSlideContainer, onlineSlideContainer, cm, delegate
		{
			baseMergeable = new SlideContainerMergeable(baseSlideContainer);
			onlineMergeable = new SlideContainerMergeable(onlineSlideContainer);
			localMergeable = new SlideContainerMergeable(localSlideContainer);
		});
	}
}
