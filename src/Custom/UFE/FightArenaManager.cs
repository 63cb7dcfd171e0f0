/*
 * Sets up a fight arena when its scene starts. Start finds the level controller and registers this
 * manager with it, then rebuilds the selected stage for the salvage arena and adds a UFE component
 * to the camera. It then picks random lighting and applies shaders. Only after all of that does it
 * tell the controller that arena loading is done. The level controller is the state this class
 * shares with the rest of the game.
 */
using UnityEngine;

namespace Custom.UFE
{
	public class FightArenaManager : MonoBehaviour 
	{
		public LightSettingLoader m_lightSettingLoader;
		private LevelController m_levelController;
		public GameObject m_myCamera;
		public GameObject m_arenaRef;

		/// <summary>
		/// Range limits each angle entered in the Inspector to 0..360.
		/// </summary>
		[Range(0,360)]
		public float[] m_cameraAngles;

		void Start () 
		{
			Utility.PrintDebugMsg("UZF Debug : Fight Arena Manage Start Started "+Time.realtimeSinceStartup);
			// Finds the controller by its exact object name, so that object must exist in a loaded
			// scene when Start runs.
			m_levelController = GameObject.Find("(Level Controller)").GetComponent<LevelController>();
			m_levelController.ArenaManager = this;


			ChangeNewLevelSpecificAttributes(eScene.ARENA_SALVAGE);
			ABUtility.ApplyShadersToMaterials();

			// Runs last, once stage config, shaders and lighting are all in place.
			m_levelController.IsDoneLoadingArena();
			
			Utility.PrintDebugMsg("UZF Debug : Fight Arena Manage Start End "+Time.realtimeSinceStartup);
		}
		
		void OnDestroy()
		{
		}
		
		void ChangeNewLevelSpecificAttributes(eScene a_eSceneID)
		{
			m_levelController.MyGlobalInfo = (GlobalInfo)AssetBundles.LoadResource("global_config/UFE_Config", typeof(ScriptableObject));
			
			// Change the arena name to the given scene
			StageOptions newStage = new StageOptions();
			newStage.stageName = SceneIdentifier.GetSceneString(a_eSceneID);
			newStage.leftBoundary = m_levelController.MyGlobalInfo.stages[0].leftBoundary;
			newStage.rightBoundary = m_levelController.MyGlobalInfo.stages[0].rightBoundary;
			newStage.music = m_levelController.MyGlobalInfo.stages[0].music;
			newStage.screenshot = m_levelController.MyGlobalInfo.stages[0].screenshot;
			m_levelController.MyGlobalInfo.stages[0] = newStage;
			m_levelController.MyGlobalInfo.selectedStage = newStage;

			m_levelController.MyGlobalInfo.selectedStage.prefab = newStage.prefab;

			// The component is added only after the stage has been swapped in, so the config it
			// receives already holds the new stage.
			global::UFE m_UFE = m_myCamera.AddComponent<global::UFE>();
			m_UFE.UFE_Config = m_levelController.MyGlobalInfo;

			ChangeLightMaps();
		}
		
		void RotateArena()
		{
			if(m_arenaRef != null && m_cameraAngles != null)
			{
				m_arenaRef.transform.Rotate(new Vector3(0,Random.Range(0f,(float)m_cameraAngles.Length),0));
			}
		}
		
		void ChangeLightMaps()
		{
			if(null == m_lightSettingLoader)
			{
				return;
			}

			// Range with int arguments excludes the upper bound, so the index falls in 0..Count-1.
			// The same entry drives both the shader params and the prefabs.
			int _ranValue = UnityEngine.Random.Range(0,m_lightSettingLoader.lightingDataList.Count);
			m_lightSettingLoader.SetShaderParams(m_lightSettingLoader.lightingDataList[_ranValue], true);
			m_lightSettingLoader.SetPrefabs(m_lightSettingLoader.lightingDataList[_ranValue]);
		}
	}
}
