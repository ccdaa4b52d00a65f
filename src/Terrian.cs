/*
 * Sets up the scene's look from the stored "Ground" and "Weather" values, and locks setting-bar
 * buttons whose item status is not 1. Start first caches every rock child's renderer and material,
 * then applies ground and weather. changeGround swaps ground and tree materials by matching
 * substrings of the current material names. It also either restores the cached rock materials or
 * puts the snow rock material on active rocks. changesky sets the skybox, rain and snowfall
 * objects, sun light and fog. Both methods write their type back to PlayerPrefs, so the last
 * choice is applied on the next Start.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Terrian : MonoBehaviour {

    public MeshRenderer[] ground;
    public GameObject All_rocks;
    /// <summary>
    /// Taken in Start before any swap, so ground types 1 and 3 can undo the snow rock material.
    /// </summary>
    public Material[] All_rocks_original_mats;
    public MeshRenderer[] All_rocks_meshes;
   
  
    public MeshRenderer[] trees;
    /// <summary>
    /// Types 3 and 2 use indices 0–4 and 5–9, so at least ten entries are needed.
    /// </summary>
    public Material[] treesMaterial;

    public Material[] grass;
    public Material[] snow;
    public Material[] desert;
	public Material snow_rocks_mat;
	/// <summary>
	/// Weather 1, 2, 3 and 4 use indices 0, 1, 3 and 2, so four entries are needed.
	/// </summary>
	public Material[] skybox;

	public GameObject[] rain;
	public GameObject[] snowfall;

    public GameObject sun;
    /// <summary>
    /// Each entry's name builds its unlock key: an object named "Snow" checks "Snow_Item_Status".
    /// </summary>
    public GameObject[] settingBar;

    // Use this for initialization
    void Start () {


        // Every child of All_rocks needs a MeshRenderer, because the ground swaps use every cached
        // entry.
        All_rocks_meshes = new MeshRenderer[All_rocks.transform.childCount];
        All_rocks_original_mats = new Material[All_rocks.transform.childCount];

        for (int i = 0; i < All_rocks_meshes.Length; i++)
        {

            All_rocks_meshes[i] = All_rocks.transform.GetChild(i).gameObject.GetComponent<MeshRenderer>();
            All_rocks_original_mats[i] = All_rocks.transform.GetChild(i).gameObject.GetComponent<MeshRenderer>().material;
        }
        // Must follow the caching loop. With no stored values both read 0, which matches no case,
        // so the authored look stays and 0 is written back.
        changeGround(PlayerPrefs.GetInt("Ground"));
        changesky(PlayerPrefs.GetInt("Weather"));



        Debug.Log(PlayerPrefs.GetInt("SnowFall_Item_Status"));
        foreach (GameObject go in settingBar)
        {
            // A missing status reads 0 and counts as locked.
            if (PlayerPrefs.GetInt(go.name + "_Item_Status") != 1)
            {
                go.GetComponent<Image>().raycastTarget = false;
                go.GetComponent<Button>().interactable = false;
                if (go.transform.childCount > 0)
                {
                    // Activates the first child, if any, on each locked button.
                    go.transform.GetChild(0).gameObject.SetActive(true);
                }
            }

        }

    }
	/// <summary>
	/// Type 3 applies grass, 2 snow and 1 desert. Any other value changes nothing except the stored
	/// "Ground".
	/// </summary>
	public void changeGround(int type){

		switch (type)
		{

			case 3:

                for (int j = 0; j < All_rocks_meshes.Length; j++)
                {

                    All_rocks_meshes[j].material  = All_rocks_original_mats[j];
                }


                foreach (MeshRenderer grounds in ground)
			{
				// Each edit copies the materials array, changes one slot and assigns it back, so
				// the renderer picks up the new material.
				for (int k = 0; k < grounds.materials.Length; k++)
				{
					Debug.Log(grounds.materials[k].name);

					// Substring matching still finds names with added suffixes, such as "dirt_diff
					// (Instance)". The later checks read the same slot again, so a replacement
					// whose name holds a later pattern would be replaced a second time.
					if(grounds.materials[k].name.Contains("dirt_diff"))
					{
						Material[] m = grounds.materials;
						m[k] = grass[0];
						grounds.materials = m;
					}

                        if (grounds.materials[k].name.Contains("tread_diff"))
                        {
                            Material[] m = grounds.materials;
                            // Even in the grass case, tread slots take desert[3].
                            m[k] = desert[3];
                            grounds.materials = m;
                        }
                    }
			 }


            // Materials named tree_01 to tree_05 take treesMaterial[0] to [4].
            foreach (MeshRenderer tree in trees)
            {
                for (int k = 0; k < tree.materials.Length; k++)
                {
                    if (tree.materials[k].name.Contains("tree_01"))
                    {
                        Material[] m = tree.materials;
                        m[k] = treesMaterial[0];
                        tree.materials = m;
                  }

                    if (tree.materials[k].name.Contains("tree_02"))
                    {
                        Material[] m = tree.materials;
                        m[k] = treesMaterial[1];
                        tree.materials = m;
                    }

                    if (tree.materials[k].name.Contains("tree_03"))
                    {
                        Material[] m = tree.materials;
                        m[k] = treesMaterial[2];
                        tree.materials = m;
                    }

                    if (tree.materials[k].name.Contains("tree_04"))
                    {
                        Material[] m = tree.materials;
                        m[k] = treesMaterial[3];
                        tree.materials = m;
                    }
                    if (tree.materials[k].name.Contains("tree_05"))
                    {
                        Material[] m = tree.materials;
                        m[k] = treesMaterial[4];
                        tree.materials = m;
                    }




                }
            }

            break ;
				case 2:   //when it is snowy


                foreach (MeshRenderer rock in All_rocks_meshes)
                {
                    // Only active rocks get the snow material. Leaving snow through type 1 or 3
                    // restores every rock from the cache.
                    if (rock.gameObject.activeInHierarchy)
                    {

                        rock.material = snow_rocks_mat;
                    }
                }


                // dirt maps to snow[0], moss to snow[1] and tread to snow[2]; rocks_diff slots are
                // left as they are.
                foreach (MeshRenderer grounds in ground)
                    {
                        for (int k = 0; k < grounds.materials.Length; k++)
                        {
                            Debug.Log(grounds.materials[k].name);

                            if (grounds.materials[k].name.Contains("dirt_diff"))
                            {
                                Material[] m = grounds.materials;
                                m[k] = snow[0];
                                grounds.materials = m;
                            }

                            if (grounds.materials[k].name.Contains("moss_diff"))
                            {
                                Material[] m = grounds.materials;
                                m[k] = snow[1];
                                grounds.materials = m;
                            }



                            if (grounds.materials[k].name.Contains("tread_diff"))
                            {
                                Material[] m = grounds.materials;
                                m[k] = snow[2];
                                grounds.materials = m;
                            }



                        }
                    }



            // tree_0n takes treesMaterial[n + 4]; for example, tree_03 takes index 7.
            foreach (MeshRenderer tree in trees)
            {
                for (int k = 0; k < tree.materials.Length; k++)
                {
                    if (tree.materials[k].name.Contains("tree_01"))
                    {
                        Material[] m = tree.materials;
                        m[k] = treesMaterial[5];
                        tree.materials = m;
                    }

                    if (tree.materials[k].name.Contains("tree_02"))
                    {
                        Material[] m = tree.materials;
                        m[k] = treesMaterial[6];
                        tree.materials = m;
                    }

                    if (tree.materials[k].name.Contains("tree_03"))
                    {
                        Material[] m = tree.materials;
                        m[k] = treesMaterial[7];
                        tree.materials = m;
                    }

                    if (tree.materials[k].name.Contains("tree_04"))
                    {
                        Material[] m = tree.materials;
                        m[k] = treesMaterial[8];
                        tree.materials = m;
                    }
                    if (tree.materials[k].name.Contains("tree_05"))
                    {
                        Material[] m = tree.materials;
                        m[k] = treesMaterial[9];
                        tree.materials = m;
                    }




                }
            }



            break;
			case 1: //when it is dessert

                for (int j=0;j< All_rocks_meshes.Length; j++)
                {

                    All_rocks_meshes[j].material  = All_rocks_original_mats[j];
                }


                    // dirt, rocks, moss and tread take desert[0] to desert[3] in that order.
                    foreach (MeshRenderer grounds in ground)
				{
					for (int k = 0; k < grounds.materials.Length; k++)
					{
						Debug.Log(grounds.materials[k].name);

					if(grounds.materials[k].name.Contains("dirt_diff"))
						{
							Material[] m = grounds.materials;
							m[k] = desert[0];
							grounds.materials = m;
						}

					if(grounds.materials[k].name.Contains("rocks_diff"))
						{
							Material[] m = grounds.materials;
							m[k] = desert[1];
							grounds.materials = m;
						}

					if(grounds.materials[k].name.Contains("moss_diff"))
						{
							Material[] m = grounds.materials;
							m[k] = desert[2];
							grounds.materials = m;
						}



					if(grounds.materials[k].name.Contains("tread_diff"))
						{
							Material[] m = grounds.materials;
							m[k] = desert[3];
							grounds.materials = m;
						}



					}
										


						}


                break ;
				
		}



        // Stored even when the type matched no case.
        PlayerPrefs.SetInt("Ground", type);
	}

	/// <summary>
	/// Types 1 to 4 set the skybox, weather objects, sun light and fog. Any other value changes
	/// nothing except the stored "Weather".
	/// </summary>
	public void changesky(int type){

		switch (type)
		{
			case 1:
				RenderSettings.skybox=skybox[0];

				foreach (GameObject go in rain) {
					go.SetActive (false);
				}
				foreach(GameObject go in snowfall){
					go.SetActive(false);
				}
				sun.GetComponent<Light> ().shadows = LightShadows.Hard;

                // Only type 1 sets full intensity, hard shadows and this warm color.
                sun.GetComponent<Light>().color = new Color32 (255, 244, 214, 255);
				sun.GetComponent<Light> ().intensity = 1f;
				RenderSettings.fog = false;
                // Only type 1 activates the sun; the other types never deactivate it.
                sun.SetActive(true);
				break
            

;
			case 2:
                RenderSettings.skybox = skybox[1];

				foreach (GameObject go in snowfall) {
					go.SetActive (true);
				}
				foreach (GameObject go in rain) {
					go.SetActive (false);
				}

				// Type 2 leaves the sun's color as it was before.
				sun.GetComponent<Light> ().shadows = LightShadows.None;
				sun.GetComponent<Light> ().intensity = 0.5f;
				RenderSettings.fog = true;
				// Near-white exponential fog at density 0.015.
				RenderSettings.fogColor = new Color32(253, 253, 253, 255);
                RenderSettings.fogDensity = 0.015f;
               
                RenderSettings.fogMode = FogMode.Exponential;

                break;
			case 3:


                // Types 3 and 4 both dim the sun to 0.5 with a grey tint. Type 4 additionally
                // turns on rain.
                RenderSettings.skybox = skybox[3];


                foreach (GameObject go in rain) {
					go.SetActive (false);
				}
				foreach(GameObject go in snowfall){
					go.SetActive(false);
				}
				sun.GetComponent<Light> ().shadows = LightShadows.None	;

				sun.GetComponent<Light> ().color = new Color32 (176, 170, 154, 255);
				sun.GetComponent<Light> ().intensity = 0.5f;
				RenderSettings.fog = false;

                break ;

			case 4:
				RenderSettings.skybox =skybox[2];



				foreach (GameObject go in rain) {
					go.SetActive (true);
				}
				foreach(GameObject go in snowfall){
					go.SetActive(false);
				}
				sun.GetComponent<Light> ().shadows = LightShadows.None;
				sun.GetComponent<Light> ().color = new Color32 (176, 170, 154, 255);
				sun.GetComponent<Light> ().intensity = 0.5f;
				RenderSettings.fog = false;


                break;


		}

        // Read back by Start on the next load.
        PlayerPrefs.SetInt("Weather", type);

    }
}
