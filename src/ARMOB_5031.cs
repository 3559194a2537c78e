/*
 * Runs a chain of three-way slide container merge scenarios, each loading base, local and online
 * JSON files from a named subfolder of the merge test folder. The static fields hold the current
 * scenario's containers, merge manager and mergeable wrappers, so every scenario reloads them
 * through initTest before using them. Most scenarios do their work inside the callback given to
 * preProcessContainersForMerge and start the next one from there. The scenarios therefore run
 * strictly in order: keep local, keep online, a second folder, then a case without preprocessing.
 */
using System.Runtime.CompilerServices;
using UcHoloplayer.DataModel;

using UnityEngine;
using RenraVo.SimpleUi.Util;

public class ARMOB_5031 : MonoBehaviour
{
	static SlideContainer baseSlideContainer = null;
	static SlideContainer localSlideContainer = null;
	static SlideContainer onlineSlideContainer = null;

	static MergeManager cm = null;

	static SlideContainerMergeable baseMergeable = null;
	static SlideContainerMergeable localMergeable = null;
	static SlideContainerMergeable onlineMergeable = null;

	/// <summary>
	/// Creates a new merge manager so conflicts from an earlier scenario are not read back, then
	/// loads the three containers. Each getChild call requires the folder or file to exist already.
	/// </summary>
	static void initTest(string folderName)
	{
		cm = new MergeManager();

		LoadProjectExtension.getTempFileCacheFolder();

		var folder
		= RenraVo.SimpleUi.Util.IO.getFolderForUserFriendlyInteraction(
				 "Assets/Editor/UcMergeTests/MergeTest"
				 , mustPreExist_b: false
				 , noUserInteraction_b: true
				 )
		.getChild(folderName,mustPreExist_b:true);

		baseSlideContainer
		= folder
		.getChild("base.json",mustPreExist_b:true)
		.loadJsonFile<SlideContainer>();
		
		localSlideContainer
		= folder
		.getChild("local.json",mustPreExist_b:true)
		.loadJsonFile<SlideContainer>();

		onlineSlideContainer
		= folder
		.getChild("online.json",mustPreExist_b:true)
		.loadJsonFile<SlideContainer>();
	}

	/// <summary>
	/// Wraps the three containers and merges local and online into base. The lambda writes the
	/// merged wrapper back into the static baseMergeable, which finalizeSCMerge reads afterwards.
	/// </summary>
	static void convertSlideContainersToMergeable()
	{
		baseMergeable = new SlideContainerMergeable(baseSlideContainer);
		localMergeable = new SlideContainerMergeable(localSlideContainer);
		onlineMergeable = new SlideContainerMergeable(onlineSlideContainer);
		baseMergeable.merge(localMergeable, onlineMergeable, x => baseMergeable = x, cm);
	}

	// Start is called before the first frame update
	public void Start()
	{
		ARMOB_5031_1_useLocal();
	}

	void ARMOB_5031_1_useLocal()
	{
		// The folder name keeps its leading slash and is passed to getChild unchanged.
		initTest("/ARMOB-5031-1");

		MergeExtensions.preProcessContainersForMerge(baseSlideContainer, localSlideContainer, onlineSlideContainer, cm, delegate
		{
			Log.e("##### ARMOB_5031_1_useLocal");
			convertSlideContainersToMergeable();

			// Takes the first conflict the merge recorded, so the fixture must produce at least
			// one.
			var mergeConflict = cm.getAllMergeConflicts()[0];
			//---
			mergeConflict.useLocalVersion();
			//---
			var mergeResult = MergeExtensions.finalizeSCMerge(baseMergeable);
			Log.e("##### Done. ARMOB_5031_1_useLocal");

			// Starting the next scenario inside this callback keeps initTest from overwriting the
			// shared fields before this scenario has finished with them.
			ARMOB_5031_1_useOnline();
		});
	}

	void ARMOB_5031_1_useOnline()
	{
		initTest("/ARMOB-5031-1");
		MergeExtensions.preProcessContainersForMerge(baseSlideContainer, localSlideContainer, onlineSlideContainer, cm, delegate
		{
			Log.e("##### ARMOB_5031_1_useOnline");
			convertSlideContainersToMergeable();


			var mergeConflict = cm.getAllMergeConflicts()[0];
			//---
			mergeConflict.useOnlineVersion();
			//---
			var mergeResult = MergeExtensions.finalizeSCMerge(baseMergeable);
			var fp = mergeResult.slides[0].slideNodesV2[0].getFloorplanItem();
			Log.e("##### Done. ARMOB_5031_1_useOnline");

			ARMOB_5031_2();
		});
	}

	void ARMOB_5031_2()
	{
		initTest("/ARMOB-5031-2");
		MergeExtensions.preProcessContainersForMerge(baseSlideContainer, localSlideContainer, onlineSlideContainer, cm, delegate
		{
			Log.e("##### ARMOB_5031_2");
			convertSlideContainersToMergeable();

			var lMergeConflict = cm.getAllMergeConflicts();
			//---
			var mergeResult = MergeExtensions.finalizeSCMerge(baseMergeable);
			Log.e("##### Done. ARMOB_5031_2");

			ARMOB_5031_base_1();
		});
	}


	/// <summary>
	/// Unlike the other scenarios, this one skips preprocessing and merges the containers as
	/// loaded. It also ends the chain.
	/// </summary>
	void ARMOB_5031_base_1()
	{
		initTest("/ARMOB-5031-base-1");
		convertSlideContainersToMergeable();

		var mergeConflict = cm.getAllMergeConflicts()[0];
		//---
		mergeConflict.useLocalVersion();
		//---
		var mergeResult = MergeExtensions.finalizeSCMerge(baseMergeable);

		Log.e("##### Done. ARMOB_5031-base-1");
	}
}
