/*
 * Runs two independent three-way merges from two fixture folders, one per method, each with its
 * own merge manager. Each method loads base, local and online containers and preprocesses them.
 * Inside the callback it wraps and merges them and finalizes without resolving any conflict. Start
 * runs the first folder's case before the second's.
 */
using UcHoloplayer.DataModel;

using UnityEngine;

using RenraVo.SimpleUi.Util;

public class ARWEB_13518 : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{
		mergeProblem1();
		mergeProblem2();
	}

	/// <summary>
	/// Follows the same steps as mergeProblem1, but on the second fixture folder.
	/// </summary>
	void mergeProblem2()
	{
		var cm = new MergeManager();

		var folder_f = IO.getFolderForUserFriendlyInteraction("Assets/Editor/UcMergeTests", mustPreExist_b: false, noUserInteraction_b: true);

		var slideJsonsFolder = new FileX(folder_f, "ARWEB-13518-2", true);

		var baseSlideContainer = new FileX(slideJsonsFolder, "base.json", true).loadJsonFile<SlideContainer>();
		var localSlideContainer = new FileX(slideJsonsFolder, "local.json", true).loadJsonFile<SlideContainer>();
		var onlineSlideContainer = new FileX(slideJsonsFolder, "online.json", true).loadJsonFile<SlideContainer>();

		MergeExtensions.preProcessContainersForMerge(baseSlideContainer, localSlideContainer, onlineSlideContainer, cm, delegate
		{
			var baseMergeable = new SlideContainerMergeable(baseSlideContainer);
			var localMergeable = new SlideContainerMergeable(localSlideContainer);
			var onlineMergeable = new SlideContainerMergeable(onlineSlideContainer);
			baseMergeable.merge(localMergeable, onlineMergeable, x => baseMergeable = x, cm);

			// The finalized container replaces the captured local base variable. Nothing after
			// this point reads it.
			baseSlideContainer = MergeExtensions.finalizeSCMerge(baseMergeable);
		});
	}


	void mergeProblem1()
	{
		var cm = new MergeManager();

		var folder_f = IO.getFolderForUserFriendlyInteraction("Assets/Editor/UcMergeTests", mustPreExist_b: false, noUserInteraction_b: true);

		var slideJsonsFolder = new FileX(folder_f, "ARWEB-13518", true);

		var baseSlideContainer = new FileX(slideJsonsFolder, "base.json", true).loadJsonFile<SlideContainer>();
		var localSlideContainer = new FileX(slideJsonsFolder, "local.json", true).loadJsonFile<SlideContainer>();
		var onlineSlideContainer = new FileX(slideJsonsFolder, "online.json", true).loadJsonFile<SlideContainer>();

		// The work inside this callback runs only when preprocessing invokes it. The wrappers are
		// built from the same three containers passed in here.
		MergeExtensions.preProcessContainersForMerge(baseSlideContainer, localSlideContainer, onlineSlideContainer, cm, delegate
		{
			var baseMergeable = new SlideContainerMergeable(baseSlideContainer);
			var localMergeable = new SlideContainerMergeable(localSlideContainer);
			var onlineMergeable = new SlideContainerMergeable(onlineSlideContainer);
			// merge hands its combined wrapper back through the lambda, and finalizeSCMerge then
			// turns that wrapper into a slide container.
			baseMergeable.merge(localMergeable, onlineMergeable, x => baseMergeable = x, cm);

			baseSlideContainer = MergeExtensions.finalizeSCMerge(baseMergeable);
		});
	}
}
