/*
 * Loading scene. Start shows a random quote and creates a default level-1 entry in ExchangeData if
 * none exists. Outside debug mode it then picks a map variant and starts loading; in debug mode
 * the StartXY buttons choose mode and variant instead. StartLoad reads the map file into a list of
 * texture paths. LoadTexture loads one texture per invoke, updates the progressor, and opens
 * SceneGame after the last one.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class ControllerLoading : MonoBehaviour {

	public GameObject defaultLayer;
	public GameObject debugLayer;

	public tk2dTextMesh text;
	public tk2dTextMesh textTarget;

	public Progressor progressor;

	public float duration=3;
	private float time;
	private bool enabled=true;

	private int count;
	private int total_count;

	private List<string> textures;

	void Awake(){
		if (Constants.DEBUG_SELECT) {
			defaultLayer.SetActive(false);
			debugLayer.SetActive(true);

			// The debug label shows 15 when ITEMS_TO_FIND is 0, matching the default count.
			textTarget.text="Предметов:"+(Constants.ITEMS_TO_FIND==0?15:Constants.ITEMS_TO_FIND);
			textTarget.Commit();
		} else {
			defaultLayer.SetActive(true);
			debugLayer.SetActive(false);
		}
	}

	// Use this for initialization
	void Start () {
		MusicManager.PlayLoading ();
		Texts.CURRENT="\""+Texts.Get(Texts.WATER[RND.Range(0,Texts.WATER.Length-1)])+"\"";
		text.text=Texts.CURRENT;
		text.Commit ();


		LevelData level = ExchangeData.level;
		if (level == null) {
			level = new LevelData();

			level.levelNo=1;
			level.side=1;
			level.mode=1;
			level.index=1;
			ExchangeData.level=level;
		}

		if(!Constants.DEBUG_SELECT){
			int index = PlayerPrefs.GetInt("Level_index_"+level.levelNo,0);
			// Avoids repeating the last variant. A stored 2 becomes 1 or 3, and nothing stored
			// gives 1. Random.Range(1,100) returns 1 to 99, so ">50" picks the first option 49
			// times in 99.
			if(index==0) index=1;
			else if (index==1) index=Random.Range(1,100)>50?2:3;
			else if (index==2) index=Random.Range(1,100)>50?1:3;
			else if (index==3) index=Random.Range(1,100)>50?1:2;
			else index=1;

			StartLoad(level.mode, index);
		}

	}


	public void Start11(){
		StartLoad(1,1);
	}

	public void Start12(){
		StartLoad(1,2);
	}

	public void Start13(){
		StartLoad(1,3);
	}


	public void Start21(){
		StartLoad(2,1);
	}
	
	public void Start22(){
		StartLoad(2,2);
	}
	
	public void Start23(){
		StartLoad(2,3);
	}


	public void Start31(){
		StartLoad(3,1);
	}
	
	public void Start32(){
		StartLoad(3,2);
	}
	
	public void Start33(){
		StartLoad(3,3);
	}


	public void Start51(){
		StartLoad(5,1);
	}
	
	public void Start52(){
		StartLoad(5,2);
	}
	
	public void Start53(){
		StartLoad(5,3);
	}


	private	void StartLoad(int mode, int index){
		ExchangeData.level.mode=mode;
		ExchangeData.level.index=index;
		int no=ExchangeData.level.levelNo;

		// Saved so the next load of this level steers away from this variant.
		PlayerPrefs.SetInt("Level_index_"+no,index);

		
		// Each line of the map file is split on spaces. A line with at least four fields adds
		// "Level_{no}/Layer_{field 3}/{field 0}"; shorter lines are skipped.
		TextAsset file = Resources.Load("MAPS/"+no+"_"+index) as TextAsset;
		StringReader reader = new StringReader (file.text);
		
		string line = reader.ReadLine();
		textures = new List<string>();
		// The background always comes first, so the list is never empty when LoadTexture first
		// runs.
		textures.Add("Level_"+no+"/background");
		while (line!=null){
			string[] values=line.Split(new char[]{' '});
			if(values!=null && values.Length>3){
				textures.Add("Level_"+no+"/Layer_"+values[3]+"/"+values[0]);
			}
			
			line = reader.ReadLine();
		}
		
		
		TextureHolder.Clear ();
		count=0;
		total_count=textures.Count;
		progressor.SetProgress (count, total_count);
		// Loading starts after a 1 s delay with 0 of total shown.
		Invoke ("LoadTexture", 1);
		
	}

	private void LoadTexture(){
		string texture = textures [0];
		textures.RemoveAt (0);
		TextureHolder.LoadTexture (texture);
		// With three textures the progress shows 1/3, then 2/3. The third call loads the last
		// texture, shows 3/3 and switches scene.
		if (textures.Count == 0) {
			progressor.SetProgress (total_count, total_count);
			Application.LoadLevel ("SceneGame");
		} else {
			count++;
			progressor.SetProgress (count, total_count);
			Invoke ("LoadTexture", 0.05f);

		}
	}
}
