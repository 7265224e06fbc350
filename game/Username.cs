/*
 * Shows a username window once per install, posts the entered name with the saved totalMoney score
 * to the server, and stores success or a skip in PlayerPrefs so later launches bypass the window.
 * Start decides whether the window is needed, and Update then shows or hides it every frame from
 * the static flags and fades the button colour. EnterBtnPressed checks the typed text and starts
 * the creatingPlayer coroutine, which reads the XML reply and either finishes or re-enables the
 * buttons for a retry. The static flags runThisScript, isDone and closeApp, and
 * CheckingUser.isDone, are shared with other scripts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml;

[System.Serializable]
public class Username : MonoBehaviour {
		
	// Window variables
	public Transform userNameWin;
	public tk2dTextMesh userNameText;
	public tk2dTextMesh statusText;
	public Transform statusobj;
	public Transform enterBtn;
	public Transform skipBtn;
	public Transform registerBtn;
	public Color btnColorOn = new Color(1.0f,1.0f,1.0f,1.0f);
	public Color btnColorOff = new Color(0.4f,0.4f,0.4f,1.0f);
	private Color btnColor = new Color(0.4f,0.4f,0.4f,1.0f);
	
	// Passing input correct/wrong detection variables
	private string username = "Enter Username for Profile";
	private string password = string.Empty;
	private bool correctLogin = false;
	public string label = "Please Wait";
	
	public float windowW;
	public float windowH;
	public float W;
	public float H;
	public float usernmaeH;
	
	public float btnx;
	public float btny;
	public float btnw;
	public float btnh;
	
	public float tx;
	public float ty;
	public float tw;
	public float th;
	
	public GUIStyle style;
	
	public float labelx;
	public float labely;
	public float labelw;
	public float labelh;
	public bool check = false;
	public bool  playerexit = false;

	[System.NonSerialized]
	public static bool runThisScript = false;
	
	[System.NonSerialized]
	public static bool isDone = false;

	public bool showSkipbtn = false;
	public bool showEnterbtn = false;
	public float btnx2;
	public float btny2;
	public float btnw2;
	public float btnh2;
	
	public AudioClip audioClip;
	public AudioSource audioSource;
	
	[System.NonSerialized]
	public static bool closeApp = false;
	public float Swidth;
	public float Sheight;
	public float screenH;
	public float screenW;
	public float Sratio;
	public float guiRatio;
	public float sWidth;
	
	public Vector3 GUIsF;
	public Texture aTexture;
	
	public virtual void  Awake (){
		sWidth = Screen.width;
		// Scales the GUI against a 480-pixel-wide base, so a 960-pixel-wide screen gives guiRatio
		// 2 and GUIsF (2,2,1).
		guiRatio = sWidth/480;
		GUIsF = new Vector3(guiRatio,guiRatio,1);
	}
	
	// Use this for initialization
	
	public virtual void Start(){
		
		runThisScript = true;
		
		isDone = false;
		
		showSkipbtn = true;
		showEnterbtn = true;
		
		audioSource = gameObject.AddComponent<AudioSource>();
		
		closeApp = false;
	
		userNameWin.active = false;
		// A stored username or an earlier skip means registration is finished, so the flags are
		// set and Update keeps the window hidden.
		if(PlayerPrefs.HasKey("username")||PlayerPrefs.GetInt("skipUser")==1){
			runThisScript = false;
			isDone = true;
			CheckingUser.isDone = true;
		}	
	
		screenH = Screen.height;
		screenW = Screen.width;
		// Gives the gap between the screen's aspect and the Swidth/Sheight aspect; for example,
		// 1920x1080 (1.778) against 800x480 (1.667) gives about 0.111.
		Sratio = ((screenW/screenH) - (Swidth/Sheight));
	}
	
	// Update is called once per frame
	public virtual void Update (){
			
		if(runThisScript == true){
			
			// Each colour channel moves 4 units per second toward its target, so fading from 0.4
			// to 1.0 takes 0.15 seconds.
			float speed = Time.deltaTime*4;
			Color to = correctLogin ? btnColorOn : btnColorOff;
	        btnColor.r = Mathf.MoveTowards(btnColor.r,to.r,speed);
	        btnColor.g = Mathf.MoveTowards(btnColor.g,to.g,speed);
	        btnColor.b = Mathf.MoveTowards(btnColor.b,to.b,speed);
	        btnColor.a = Mathf.MoveTowards(btnColor.a,to.a,speed);
			
			// While the script runs, the window shows only when closeApp is false and
			// PushAds.isDalmenixSim is true.
			if(!closeApp && PushAds.isDalmenixSim == true)
				userNameWin.active = true;
				else userNameWin.active = false;
		}
		else{
			userNameWin.active = false;	
		}
	}
	
	public virtual void OnGUI(){	  	
   	}
	
	// creating player first time login to system
	public virtual IEnumerator creatingPlayer() {
		Debug.Log("i am  in test file ");  
		WWWForm form = new WWWForm();
		form.AddField( "api_key", server.apiKey);
		form.AddField( "game_id", server.gameId);
		form.AddField( "response", server.response);
		form.AddField( "username", username);
		form.AddField( "score", PlayerPrefs.GetInt("totalMoney").ToString());
		WWW www = new WWW(server.urlCreatePlayer,form);
		label = "waiting ........";
		statusText.text = label;
		statusText.Commit();		
		// Waits for the POST to finish before the reply is read.
		yield return www;			
		if (www.error == null) {
			label = "007" ;	
			Debug.Log("request completed!: "+ www.data);
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, LoadXml does not fetch external DTDs or entities named in the
			// reply.
			xmlDoc.XmlResolver = null;
			try {
				xmlDoc.LoadXml(www.data);
			} catch (XmlException) {
				// A reply that is not XML, such as an error page, is handled as a failed request.
				playerexit = true;
				label = "Internet issue........." ;
				statusText.text = label;
				statusText.Commit();
				skipBtn.active = true;
				enterBtn.active = true;
				yield break;
			}
			XmlNodeList errorList = xmlDoc.GetElementsByTagName("error");
			// Any error element in the reply is treated as a name that is already taken, and both
			// buttons come back for another try.
			if(errorList.Count > 0){
				label = "Already Exists, Try again" ;
				statusText.text = label;
				statusText.Commit();				
				playerexit = true;
				skipBtn.active = true;
				enterBtn.active = true;
			}
			else {
				// On success the next Update hides the window, and the saved username makes Start
				// skip registration on later launches.
				runThisScript = false;
				CheckingUser.isDone = true;
				registerBtn.active = false;
				PlayerPrefs.SetString("username", username);
			}
		} else {
			playerexit = true;
			Debug.Log("WWW Error: "+ www.error);
			label = "Internet issue........." ;
			statusText.text = label;
			statusText.Commit();
			skipBtn.active = true;
			enterBtn.active = true;
		}		
	}
	
	// Event when player click on the enter button after entering the user name
	public virtual void EnterBtnPressed(){
		Debug.Log( "button pressed 12");
		statusobj.active = true;
		statusText.text = label;
		statusText.Commit();
		username = userNameText.text;
		if(username.Contains("Please"))Debug.Log( " pleaase contain");
		if(username.Contains("Enter"))Debug.Log( " Enter contain");
		if(username.Contains("Username"))Debug.Log( " Username contain");
		// Rejects text containing any of these words in the two shown capitalisations, which
		// catches the placeholder prompt but also names such as "superuser".
		if(!username.Contains("Please") && !username.Contains("please") &&!username.Contains("Enter") &&!username.Contains("enter") &&!username.Contains("Username") &&!username.Contains("username") &&!username.Contains("user") &&!username.Contains("User")){
			// Empty text is refused without contacting the server.
			if(username == string.Empty)
			{
				check = true;
				label = "Enter Valid Username" ;
				statusText.text = label;
				statusText.Commit();
			}
			else{
				check = true;
				Debug.Log(username );		
				StartCoroutine(creatingPlayer());
				// The buttons stay disabled during the request, and creatingPlayer turns them back
				// on if it fails.
				enterBtn.active = false;
				skipBtn.active = false;
			}
		}
		else{
			check = true;
			label = "Enter Valid Username" ;
			statusText.text = label;
			statusText.Commit();
		}
	}
	
	public virtual void  skipBtnPressed (){
		
		runThisScript = false;
		CheckingUser.isDone = true;
		userNameWin.active = false;
		// Saving skipUser as 1 makes Start bypass the window on every later launch.
		PlayerPrefs.SetInt("skipUser", 1);	
		registerBtn.active = true;	
	}

}
