/*
 * Slides a profile panel onto the screen and back off, filling its text meshes with player stats
 * read from PlayerPrefs. profilelauncher hides the menu buttons one at a time, then sets the
 * static down flag. Update then moves the panel down each frame until it reaches its lower y.
 * backbuttonpressed sets up, shows the buttons again in reverse order, and lets Update raise the
 * panel to its upper y.
 */
using UnityEngine;
using System.Collections;

public class profile: MonoBehaviour {

	public float speed;
	public Transform[] buttons;
	public Transform Rick;
	public Transform RankCash;

	public tk2dTextMesh raceWon;
	public tk2dTextMesh upgrades;
	public tk2dTextMesh Pshift;
	public tk2dTextMesh Tcash;
	public tk2dTextMesh Ptiltle;
	public tk2dTextMesh experience;
	public tk2dTextMesh experienceReq;
	public tk2dTextMesh Rank;

    /// <summary>
    /// Static, so the flag is shared by every profile instance; Start clears it.
    /// </summary>
    [System.NonSerialized] public static bool down;
    public bool up;
	
	public virtual void  Start (){
		down = false; 
        up = false;
			}
	
	public virtual void  Update (){
		if(down){
			// The stats are rebuilt on every frame while the panel slides down.
			updatestat();
			if(transform.localPosition.y > 0.9787492f)
				transform.Translate(Vector3.down*speed*Time.deltaTime);
			else 
				down = false;
		}
		if(up){	
			if(transform.localPosition.y < 3.438278f)
				transform.Translate(Vector3.up*speed*Time.deltaTime);
			else 
				up = false;
		}
	}
	
	 public virtual IEnumerator  profilelauncher (){
		RankCash.active=false;
		for (int i=0;i<buttons.Length;i++){
			buttons[i].active=false;
            yield return new WaitForSeconds(0.3f);
			// After the third button is hidden, RickshawSprite.pos is moved.
			if(i==2){
                RickshawSprite.pos = 3.03966f;
            }	
		}
		down = true;
	}
	
	 public virtual IEnumerator  backbuttonpressed (){
	    up = true;
        // Starts at index 4, so buttons needs at least five entries.
        for (int i=4;i>=0;i--) {
            if(i==1){
                // If skipUser is not 1, button 1 keeps whatever state it already had.
                if(PlayerPrefs.GetInt("skipUser")==1)
                    if(!PlayerPrefs.HasKey("username"))buttons[i].active=true; else buttons[i].active=false;				
            }else buttons[i].active=true;            
            yield return new WaitForSeconds(0.3f);
            if(i==3){
                Debug.Log("rick is running "); RickshawSprite.pos = -0.7519161f; Rick.active=true;
            }
        }   
        RankCash.active = true;
    }
	
		
	public virtual void  updatestat (){
        raceWon.text = ( (PlayerPrefs.GetInt("totalRacesWon").ToString ()) + "/") + (PlayerPrefs.GetInt("totalRaces").ToString ());
		raceWon.Commit();
        upgrades.text = PlayerPrefs.GetInt("totalUpgrades").ToString ();
		upgrades.Commit();
        Pshift.text = PlayerPrefs.GetInt("totalPshifts").ToString ();
		Pshift.Commit();
        Tcash.text="$ "+PlayerPrefs.GetInt("totalMoneyEarned").ToString ();
		Tcash.Commit();
        Ptiltle.text = PlayerPrefs.GetString("username") + " profile";
		Ptiltle.Commit();
		int maxXP;
		// Level 3 sets no maxXP. Any other level leaves the Rank text unchanged.
		if(PlayerPrefs.GetInt("PlayerLevel")==1)
		{
			Rank.text="Beginner";
			maxXP=13500;
			experienceReq.text=""+maxXP+" XP";
			experienceReq.Commit();
		}
		else if(PlayerPrefs.GetInt("PlayerLevel")==2)
		{
			Rank.text="Intermediate";
			maxXP=31500;
			experienceReq.text=""+maxXP+" XP";
			experienceReq.Commit();
		}
		else if(PlayerPrefs.GetInt("PlayerLevel")==3)
		{
			Rank.text="Advance";
			experienceReq.text="levels completed";
			experienceReq.Commit();
		}
		Rank.Commit();
		// XP is 300 per race won. For example, 45 wins gives 13500, the level 1 requirement.
		int playerXP = PlayerPrefs.GetInt("totalRacesWon") * 300; 
        experience.text=""+playerXP+" XP";
		experience.Commit();
	}
}
