/*
 * Shows the owned ball skins as a 3D carousel in the Home and Ingame scenes. The chosen ball sits
 * centred and spinning while the others ease out to hidden side slots, and the player changes skin
 * by dragging or through clickRight and clickLeft. organisationList builds the owned lists from
 * Manager's flags, and posInt indexes them; these live in static fields, so every instance shares
 * them. organisationList must run before anything indexes the lists, as Start does. Each change of
 * posInt writes the skin to Manager.Instance.chooseSkin and refreshes the arrows and description
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
 
public class SkinAnim : MonoBehaviour {
    /// <summary>
    /// These are carousel slots set by initPosVector for each scene. mid is where the current ball
    /// sits; invisibleLeft and invisibleRight lie 3.98 units to either side and 0.5 lower or
    /// higher, and lerpSkinsMove parks the other balls there.
    /// </summary>
    private Vector3 invisibleLeft;
    private Vector3 left;
    private Vector3 mid;
    private Vector3 right;
    private Vector3 invisibleRight;
    /// <summary>
    /// Ball objects of the owned skins and their skin numbers, kept as parallel lists by
    /// organisationList, so index i in one matches index i in the other.
    /// </summary>
    private static List<GameObject> listSkinsObtenus = new List<GameObject>();
    private static List<int> numSkinsObtenus = new List<int>();
    /// <summary>
    /// Index of the displayed skin in both owned lists; correspondance, cadeauFinished, clickRight
    /// and clickLeft set it.
    /// </summary>
    private static int posInt;
    public GameObject skins3D;
    /// <summary>
    /// All eight ball objects in a fixed order, filled in Start; organisationList copies the owned
    /// ones out of it.
    /// </summary>
    private static GameObject[] listSkins;
    /// <summary>
    /// While true, Update runs dragBalls; dontDrag turns it off for one second.
    /// </summary>
    private static bool drag;
    /// <summary>
    /// While true, Update eases the balls toward their slots each frame, and dragBalls only picks
    /// up a ball while it is on.
    /// </summary>
    public static bool lerpSkinsUpdate;
    private static int randCpt;
    /// <summary>
    /// Set from settingsClicked until settingsEnd; while set, the current ball is pinned to the
    /// accompagneSkin rect instead of easing to mid.
    /// </summary>
    private static bool accompagne;
    private int mPosX;
    private int mPosY;
    private static float rotBallAVX;
    private static float rotBallAVY;
    private static float rotBallAVZ;
    /// <summary>
    /// Set when a press starts inside the ball's box; a held or released mouse only acts on the
    /// ball while it is set.
    /// </summary>
    private static bool selected;
    void Start(){
        /////// VARIABLE INITIALISATION ///////
        if(gameObject.name.Equals("BtnSetting") || gameObject.name.Equals("Pause")){
            drag = true;
            lerpSkinsUpdate = false;
        }
        initPosVector();
        listSkins = new GameObject[8];
        // Takes the MeshRenderer children of skins3D in hierarchy order. The index here is the
        // skin number stored in numSkinsObtenus, so reordering the children changes which ball
        // each number shows, and fewer than eight renderers throws an index error.
        listSkins[0] = skins3D.GetComponentsInChildren<MeshRenderer>()[0].gameObject; //basket
        listSkins[1] = skins3D.GetComponentsInChildren<MeshRenderer>()[1].gameObject; //base
        listSkins[2] = skins3D.GetComponentsInChildren<MeshRenderer>()[2].gameObject; //bowl
        listSkins[3] = skins3D.GetComponentsInChildren<MeshRenderer>()[3].gameObject; //pool
        listSkins[4] = skins3D.GetComponentsInChildren<MeshRenderer>()[4].gameObject; //golf
        listSkins[5] = skins3D.GetComponentsInChildren<MeshRenderer>()[5].gameObject; //foot
        listSkins[6] = skins3D.GetComponentsInChildren<MeshRenderer>()[6].gameObject; //tenn
        listSkins[7] = skins3D.GetComponentsInChildren<MeshRenderer>()[7].gameObject; //volley
        // The owned list must exist before correspondance searches it and before the arrows and
        // description read its count.
        organisationList();
        posInt = correspondance();
        apparitionflecheGD();
        ballDescr();
    }
    void Update(){
        ////// ANIMATION FINISH //////
        if(Application.loadedLevelName.Equals("Ingame") && !UIGestion.animFinished){
            // The current ball counts as arrived once its x is within 0.5 of the mid slot's 500;
            // the check runs only in Ingame until UIGestion.animFinished is set.
            if(listSkinsObtenus[posInt].transform.position.x < 500.5f && listSkinsObtenus[posInt].transform.position.x > 499.5f){
                UIGestion.animFinished = true;
            }
        }
        //// ROTATION DU BALLON ////
        ballRotate();
        // DRAG BALLS //
        if(drag){
            dragBalls();
        }
        // Maps the mouse to a 400 by 400 grid that does not depend on resolution, truncated to
        // whole units: on a 1080-pixel-wide screen, x = 540 gives 200, the centre that dragBalls
        // measures from.
        Manager.Instance.mousePosition = new Vector3((int)(Input.mousePosition.x / Screen.width * 400), (int)(Input.mousePosition.y / Screen.height * 400), 0);    
        // While accompagne is set, jaccompagne pins the current ball and the others keep easing;
        // settingsEnd fires once the rect's right offset is exactly 0.
        if(accompagne){
            jaccompagne();
            lerpSkinsMove(posInt);
            if(Application.loadedLevelName.Equals("Home")){
                if(Menu.Instance.accompagneSkin.GetComponent<RectTransform>().offsetMax.x == 0f){
                    settingsEnd();
                }
            }
            else if(Application.loadedLevelName.Equals("Ingame")){
                if(CanvasInGame.Instance.accompagneSkin.GetComponent<RectTransform>().offsetMax.x == 0f){
                    settingsEnd();
                }
            }
        }
        else if(lerpSkinsUpdate){
            lerpSkinsMove(posInt);
        }
        else if(!lerpSkinsUpdate){
            jaccompagne();
        }        
        if(Application.loadedLevelName.Equals("Ingame")){
            // In Ingame, Escape is ignored while CanvasInGame.isGoodJob is set. With time running
            // it calls backClicked and clears lerpSkinsUpdate 0.2 s later; with Time.timeScale at
            // 0 it calls settingsClicked.
            if(Input.GetKeyDown(KeyCode.Escape) && !CanvasInGame.Instance.isGoodJob){
                if(!Application.loadedLevelName.Equals("Ingame") || Time.timeScale != 0f){
                    backClicked();
                    StartCoroutine(lerpSkinsUpdateCo());
                }
                if(Application.loadedLevelName.Equals("Ingame") && Time.timeScale == 0f){
                    settingsClicked();
                }
            }
        }
        else if(Input.GetKeyDown(KeyCode.Escape)){
            if(!Application.loadedLevelName.Equals("Ingame") || Time.timeScale != 0f){
                if(!Manager.Instance.arrierePlanUp && !Manager.Instance.escSombre){
                    backClicked();
                }
                if(Manager.Instance.arrierePlanUp){
                    reapparitionBalls();
                }
            }
        }    
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so the 0.2 s only elapses while Time.timeScale is above 0.
    /// </summary>
    private IEnumerator lerpSkinsUpdateCo(){
        yield return new WaitForSeconds(0.2f);
        lerpSkinsUpdate = false;
    }
    public void escSkinAnim(){      
    }
    private void dragBalls(){
        if(Application.loadedLevelName.Equals("Home")){
            if(Input.GetMouseButtonDown(0)){
                // A press starts a drag only inside the ball's box on the 400 grid (x 149 to 251,
                // y 174 to 261 in Home) and only while lerpSkinsUpdate is on.
                if(Manager.Instance.mousePosition.x > 148 && Manager.Instance.mousePosition.x < 252 && Manager.Instance.mousePosition.y < 262 && Manager.Instance.mousePosition.y > 173 && lerpSkinsUpdate){
                    selected = true;
                }
            }
            if(Input.GetMouseButton(0) && selected){
                // The held ball's x moves 1 unit per 100 grid units and its y 1 unit per 800,
                // roughly along the line from mid to the side slots: mouse x 100 gives (499,
                // 0.275).
                listSkinsObtenus[posInt].transform.position = new Vector3(500 + (Manager.Instance.mousePosition.x - 200)/100, 0.4f + (Manager.Instance.mousePosition.x - 200)/800, -126);
            }
            // Releasing more than 1 unit left of centre (mouse x under 100) selects the next skin,
            // and more than 1 unit right (mouse x over 300) selects the previous one. The last and
            // first skins cannot move past their ends. Clearing selected after clickRight keeps
            // the second test from also firing.
            if(Input.GetMouseButtonUp(0)){
                if(listSkinsObtenus[posInt].transform.position.x < 499.0f && selected && posInt != listSkinsObtenus.Count-1){
                    clickRight();
                    selected = false;
                }
            }
            if(Input.GetMouseButtonUp(0)){
                if(listSkinsObtenus[posInt].transform.position.x > 501.0f && selected && posInt != 0){
                    clickLeft();
                    selected = false;
                }
            }
            // Any release ends the drag; a ball released short of the thresholds eases back to mid
            // through lerpSkinsMove when lerpSkinsUpdate is on.
            if(Input.GetMouseButtonUp(0)){
                selected = false;
            }
        }
        else if(Application.loadedLevelName.Equals("Ingame")){
            if(Input.GetMouseButtonDown(0)){
                if(Manager.Instance.mousePosition.x > 148 && Manager.Instance.mousePosition.x < 252 && Manager.Instance.mousePosition.y < 228 && Manager.Instance.mousePosition.y > 159 && lerpSkinsUpdate){
                    selected = true;
                }
            }
            if(Input.GetMouseButton(0) && selected){
                listSkinsObtenus[posInt].transform.position = new Vector3(500 + (Manager.Instance.mousePosition.x - 200)/100, -0.08f + (Manager.Instance.mousePosition.x - 200)/800, -126);
            }
            if(Input.GetMouseButtonUp(0)){
                if(listSkinsObtenus[posInt].transform.position.x < 499.0f && selected && posInt != listSkinsObtenus.Count-1){
                    clickRight();
                    selected = false;
                }
            }
            if(Input.GetMouseButtonUp(0)){
                if(listSkinsObtenus[posInt].transform.position.x > 501.0f && selected && posInt != 0){
                    clickLeft();
                    selected = false;
                }
            }
            if(Input.GetMouseButtonUp(0)){
                selected = false;
            }
        }   
    }
    ////// Cadeau Obtenu /////
    public void cadeauFirst(){
        // SkinButtons desactive //
        for(int i = 0; i < listSkinsObtenus.Count; ++i){
            // Hides every owned ball; cadeauFinished shows them again.
            listSkinsObtenus[i].GetComponent<MeshRenderer>().enabled = false;
        }
    }
    public void cadeauFinished(){
        // Does nothing unless GestionFenetres.meshRendererUp is set, and clears that flag when
        // done. The list is rebuilt first so a newly owned skin is included. posInt then moves to
        // the chosen skin, whose ball is placed at the Home right-hand slot position, and dragging
        // is blocked for one second. If the chosen skin is not owned, posInt stays as it was.
        if(GestionFenetres.meshRendererUp){
            organisationList();
            for(int i = 0; i < numSkinsObtenus.Count; ++i){            
                if(numSkinsObtenus[i] == (int)Manager.Instance.chooseSkin.val){
                    listSkinsObtenus[i].transform.position = new Vector3(503.98f, 0.9f, -126);                        
                    posInt = i;
                    StartCoroutine(dontDrag());
                }
            }
            // FlecheGD réapparition //
            reapparitionflecheGD();
            apparitionflecheGD();
            ballDescr();
            GestionFenetres.meshRendererUp = false;
            //SkinButtons réapparition //
            for(int i = 0; i < listSkinsObtenus.Count; ++i){
                listSkinsObtenus[i].GetComponent<MeshRenderer>().enabled = true;
            }
        }
    }
    public void reapparitionBalls(){
        StartCoroutine(delais());
    }
    /// <summary>
    /// Shows all owned balls again after 0.5 s of scaled time.
    /// </summary>
    private IEnumerator delais(){
        yield return new WaitForSeconds(0.5f);
        for(int i = 0; i < listSkinsObtenus.Count; ++i){
            listSkinsObtenus[i].GetComponent<MeshRenderer>().enabled = true;
        }
    }
    /// <summary>
    /// Blocks dragging for one second of scaled time, then allows it again.
    /// </summary>
    private IEnumerator dontDrag(){
        drag = false;
        yield return new WaitForSeconds(1.0f);
        drag = true;
    }
    /// <summary>
    /// Spins the current ball 1 degree per frame about its local Y axis, or about Z in the opposite
    /// sense for the pool ball, so the speed follows the frame rate.
    /// </summary>
    private void ballRotate(){
        if(!((Manager.skin)numSkinsObtenus[posInt]).Equals(Manager.skin.poolball)){
            listSkinsObtenus[posInt].transform.Rotate(0, 1, 0);
        }
        else if(((Manager.skin)numSkinsObtenus[posInt]).Equals(Manager.skin.poolball)){
            listSkinsObtenus[posInt].transform.Rotate(0, 0, -1);
        }
    }
    public void settingsClicked(){  
        // Acts only in Home or when Score.isIncrementable is set. It starts accompagne mode and
        // shows only the current ball.
        if(Score.isIncrementable || Application.loadedLevelName.Equals("Home")){
            accompagne = true;
            for(int i = 0; i < listSkinsObtenus.Count; ++i){
                if(i != posInt){
                    listSkinsObtenus[i].GetComponent<MeshRenderer>().enabled = false;
                }
                else{
                    listSkinsObtenus[i].GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }  
    }
    /// <summary>
    /// Ends accompagne mode, turns easing back on so every ball returns to its slot, and shows all
    /// owned balls.
    /// </summary>
    public void settingsEnd(){
        accompagne = false;
        lerpSkinslaunch();
        for(int i = 0; i < listSkinsObtenus.Count; ++i){
            listSkinsObtenus[i].GetComponent<MeshRenderer>().enabled = true;
        }
    }
    private void jaccompagne(){
        if(Application.loadedLevelName.Equals("Home")){
            // Pins the current ball to a point that tracks the rect's right offset. In Home,
            // offset 0 gives x = 495.025 + 1000 × 3.98 / 800 = 500 and y = -0.225 + 1000 / 1600 =
            // 0.4, the mid slot. Every 800 units of offset moves the ball 3.98 along x and 0.5
            // along y, the spacing between slots.
            listSkinsObtenus[posInt].transform.position = new Vector3(495.025f + (1000 + Menu.Instance.accompagneSkin.GetComponent<RectTransform>().offsetMax.x) * 3.98f/800f, -0.225f + (1000 + Menu.Instance.accompagneSkin.GetComponent<RectTransform>().offsetMax.x)/1600f, -126);
        }
        if(Application.loadedLevelName.Equals("Ingame")){
            // Ingame uses a base of 3000: offset 0 gives x ≈ 499.997 and y = -1.955 + 1.875 =
            // -0.08, the Ingame mid slot.
            listSkinsObtenus[posInt].transform.position = new Vector3(485.072f + (3000 + CanvasInGame.Instance.accompagneSkin.GetComponent<RectTransform>().offsetMax.x) * 3.98f/800f, -1.955f + (3000 + CanvasInGame.Instance.accompagneSkin.GetComponent<RectTransform>().offsetMax.x)/1600f, -126);
        }
    }
    public void backClicked(){
        // Stops easing, hides every ball except the current one, and then updates which in-game
        // ball object is active.
        lerpSkinsUpdate = false;
        for(int i = 0; i < listSkinsObtenus.Count; ++i){
            if(i != posInt){
                if(posInt.Equals(i)){           
                    listSkinsObtenus[i].GetComponent<MeshRenderer>().enabled = true;
                }
                else{
                    listSkinsObtenus[i].GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
        changeSkinBall();
    }
    private void initPosVector(){
        // The slots differ only in height between the two scenes; in any other scene they stay at
        // zero.
        if(Application.loadedLevelName.Equals("Home")){
            invisibleLeft = new Vector3(496.02f, -0.1f, -126);
            mid = new Vector3(500, 0.4f, -126);
            invisibleRight = new Vector3(503.98f, 0.9f, -126);
        }
        else if(Application.loadedLevelName.Equals("Ingame")){
            invisibleLeft = new Vector3(496.02f, -0.58f, -126);
            mid = new Vector3(500, -0.08f, -126);
            invisibleRight = new Vector3(503.98f, 0.42f, -126);
        }
    }
    private int correspondance(){
        // Returns the list index of Manager's chosen skin, or 0 when that skin is not owned or the
        // list is empty.
        for(int i = 0; i < numSkinsObtenus.Count; ++i){
            if(numSkinsObtenus[i] == (int)Manager.Instance.chooseSkin.val){
                return i;
            }
        }
        return 0;
    }
    private void lerpSkinslaunch(){
        lerpSkinsUpdate = true;
    }
    private void lerpSkinsMove(int pos){
        // Each frame moves every ball 2.3% of the way to its target. Balls before pos go to
        // invisibleLeft and balls after it go to invisibleRight. The ball at pos goes to mid
        // unless accompagne is set, in which case jaccompagne places it. The approach is geometric
        // and per frame: after 30 frames about half the starting gap remains (0.977^30 ≈ 0.50).
        for(int i = 0; i < listSkinsObtenus.Count; ++i){ 
            if(i+1 < pos){
                listSkinsObtenus[i].transform.position = Vector3.Lerp(listSkinsObtenus[i].transform.position, invisibleLeft, 0.023f);
            }
            else if(i+1 == pos){
                listSkinsObtenus[i].transform.position = Vector3.Lerp(listSkinsObtenus[i].transform.position, invisibleLeft, 0.023f);  
            }
            else if((i == pos) && !accompagne){
                listSkinsObtenus[i].transform.position = Vector3.Lerp(listSkinsObtenus[i].transform.position, mid, 0.023f);
            }
            else if(i-1 == pos){
                listSkinsObtenus[i].transform.position = Vector3.Lerp(listSkinsObtenus[i].transform.position, invisibleRight, 0.023f);
            }  
            else if(i-1 > pos){
                listSkinsObtenus[i].transform.position = Vector3.Lerp(listSkinsObtenus[i].transform.position, invisibleRight, 0.023f);
            }    
        }
    }
    /// <summary>
    /// Writes the upper-cased translation for the chosen skin into the scene's explicationSkin
    /// text; with only one owned skin it shows the res_explication_skin text instead. Scenes other
    /// than Home and Ingame are left alone.
    /// </summary>
    public static void ballDescr(){  
        // Home //  
        if(Application.loadedLevelName.Equals("Home")){      
            if(listSkinsObtenus.Count == 1){
                Menu.Instance.explicationSkin.text = TextManager.translate["res_explication_skin"].ToUpper();
            }
            else{
                if(Manager.Instance.chooseSkin.val == Manager.skin.basketball){
                    Menu.Instance.explicationSkin.text = TextManager.translate["res_basketball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.baseball){
                    Menu.Instance.explicationSkin.text = TextManager.translate["res_baseball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.bowlingball){
                    Menu.Instance.explicationSkin.text = TextManager.translate["res_bowlingball"].ToUpper();
                }
                // The football skin uses the res_soccerball key.
                if(Manager.Instance.chooseSkin.val == Manager.skin.football){
                    Menu.Instance.explicationSkin.text = TextManager.translate["res_soccerball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.golfball){
                    Menu.Instance.explicationSkin.text = TextManager.translate["res_golfball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.poolball){
                    Menu.Instance.explicationSkin.text = TextManager.translate["res_poolball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.tennisball){
                    Menu.Instance.explicationSkin.text = TextManager.translate["res_tennisball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.volleyball){
                    Menu.Instance.explicationSkin.text = TextManager.translate["res_volleyball"].ToUpper();
                }
            }
        }
        // Ingame //
        else if(Application.loadedLevelName.Equals("Ingame")){
            if(listSkinsObtenus.Count == 1){
                CanvasInGame.Instance.explicationSkin.text = TextManager.translate["res_explication_skin"].ToUpper();
            }
            else{
                if(Manager.Instance.chooseSkin.val == Manager.skin.basketball){
                    CanvasInGame.Instance.explicationSkin.text = TextManager.translate["res_basketball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.baseball){
                    CanvasInGame.Instance.explicationSkin.text = TextManager.translate["res_baseball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.bowlingball){
                    CanvasInGame.Instance.explicationSkin.text = TextManager.translate["res_bowlingball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.football){
                    CanvasInGame.Instance.explicationSkin.text = TextManager.translate["res_soccerball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.golfball){
                    CanvasInGame.Instance.explicationSkin.text = TextManager.translate["res_golfball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.poolball){
                    CanvasInGame.Instance.explicationSkin.text = TextManager.translate["res_poolball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.tennisball){
                    CanvasInGame.Instance.explicationSkin.text = TextManager.translate["res_tennisball"].ToUpper();
                }
                if(Manager.Instance.chooseSkin.val == Manager.skin.volleyball){
                    CanvasInGame.Instance.explicationSkin.text = TextManager.translate["res_volleyball"].ToUpper();
                }
            }
        }
    }
    /// <summary>
    /// Home only: turns the right arrow on when a later skin exists and the left arrow on when
    /// posInt is not 0.
    /// </summary>
    private void reapparitionflecheGD(){
        // Home //
        if(Application.loadedLevelName.Equals("Home")){
            if(listSkinsObtenus.Count-1 > posInt){
                Menu.Instance.flecheDMenu.GetComponent<Image>().enabled = true; 
                Menu.Instance.flecheDMenu.GetComponent<Button>().enabled = true;     
            }
            if(posInt != 0){
                Menu.Instance.flecheGMenu.GetComponent<Image>().enabled = true;
                Menu.Instance.flecheGMenu.GetComponent<Button>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Turns the right arrow off at the last skin and the left arrow off at the first; with one
    /// owned skin both go off.
    /// </summary>
    private void apparitionflecheGD(){
        // Home //
        if(Application.loadedLevelName.Equals("Home")){ 
            if(listSkinsObtenus.Count-1 <= posInt){
                Menu.Instance.flecheDMenu.GetComponent<Image>().enabled = false;
                Menu.Instance.flecheDMenu.GetComponent<Button>().enabled = false;
            }
            if(posInt == 0){
                Menu.Instance.flecheGMenu.GetComponent<Image>().enabled = false;
                Menu.Instance.flecheGMenu.GetComponent<Button>().enabled = false;
            }
        }
        // Ingame //
        else if(Application.loadedLevelName.Equals("Ingame")){
            if(listSkinsObtenus.Count-1 <= posInt){
                CanvasInGame.Instance.flecheDIngame.GetComponent<Image>().enabled = false; 
                CanvasInGame.Instance.flecheDIngame.GetComponent<Button>().enabled = false; 
            }
            if(posInt == 0){
                CanvasInGame.Instance.flecheGIngame.GetComponent<Image>().enabled = false;
                CanvasInGame.Instance.flecheGIngame.GetComponent<Button>().enabled = false;  
            }
        }
    }
    /// <summary>
    /// Ingame only: for each owned skin, its CanvasInGame object is active exactly when it is the
    /// chosen skin. Objects for unowned skins are not touched.
    /// </summary>
    public static void changeSkinBall(){
        if(Application.loadedLevelName.Equals("Ingame")){
            if(Manager.Instance.basketballBool.val){
                CanvasInGame.Instance.skinBasketBall.SetActive(Manager.Instance.chooseSkin.val.Equals(Manager.skin.basketball));
            }
            if(Manager.Instance.baseballBool.val){
                CanvasInGame.Instance.skinBaseBall.SetActive(Manager.Instance.chooseSkin.val.Equals(Manager.skin.baseball));
            }
            if(Manager.Instance.bowlingballBool.val){
                CanvasInGame.Instance.skinBowlingBall.SetActive(Manager.Instance.chooseSkin.val.Equals(Manager.skin.bowlingball));
            }
            if(Manager.Instance.poolball.val){
                CanvasInGame.Instance.skinPoolBall.SetActive(Manager.Instance.chooseSkin.val.Equals(Manager.skin.poolball));
            }
            if(Manager.Instance.golfball.val){
                CanvasInGame.Instance.skinGolfBall.SetActive(Manager.Instance.chooseSkin.val.Equals(Manager.skin.golfball));
            }
            if(Manager.Instance.football.val){
                CanvasInGame.Instance.skinFootBall.SetActive(Manager.Instance.chooseSkin.val.Equals(Manager.skin.football));
            }
            if(Manager.Instance.tennisball.val){
                CanvasInGame.Instance.skinTennisBall.SetActive(Manager.Instance.chooseSkin.val.Equals(Manager.skin.tennisball));
            }
            if(Manager.Instance.volleyball.val){
                CanvasInGame.Instance.skinVolleyBall.SetActive(Manager.Instance.chooseSkin.val.Equals(Manager.skin.volleyball));
            }
        }
    }
    /// <summary>
    /// Expects posInt to be below the last index; dragBalls checks this before calling. Moving
    /// right from any index means a previous skin now exists, so the left arrow is turned on, and
    /// apparitionflecheGD then hides the right arrow if the new position is the last.
    /// </summary>
    public void clickRight(){
        drag = true;
        posInt++;
        Manager.Instance.chooseSkin.val = (Manager.skin)numSkinsObtenus[posInt];
        // Home //
        if(Application.loadedLevelName.Equals("Home")) {
            Menu.Instance.flecheGMenu.GetComponent<Image>().enabled = true;
            Menu.Instance.flecheGMenu.GetComponent<Button>().enabled = true;
        }
        // Ingame //
        else if(Application.loadedLevelName.Equals("Ingame")) {
            CanvasInGame.Instance.flecheGIngame.GetComponent<Image>().enabled = true;
            CanvasInGame.Instance.flecheGIngame.GetComponent<Button>().enabled = true;
        }
        apparitionflecheGD();
        ballDescr();
    }
    /// <summary>
    /// This is the mirror of clickRight. It expects posInt above 0, turns the right arrow on, and
    /// apparitionflecheGD hides the left arrow if the new position is 0.
    /// </summary>
    public void clickLeft(){        
        drag = true;
        posInt--;
        Manager.Instance.chooseSkin.val = (Manager.skin)numSkinsObtenus[posInt];
        // Home //
        if(Application.loadedLevelName.Equals("Home")) {
            Menu.Instance.flecheDMenu.GetComponent<Image>().enabled = true;
            Menu.Instance.flecheDMenu.GetComponent<Button>().enabled = true;
        }
        // Ingame //
        else if(Application.loadedLevelName.Equals("Ingame")) {
            CanvasInGame.Instance.flecheDIngame.GetComponent<Image>().enabled = true;
            CanvasInGame.Instance.flecheDIngame.GetComponent<Button>().enabled = true;
        }
        apparitionflecheGD();
        ballDescr(); 
    }
    /// <summary>
    /// Rebuilds both lists from Manager's ownership flags in the fixed order 0 to 7, replacing the
    /// old list objects. The stored number is the listSkins index and is cast to Manager.skin
    /// elsewhere, so this order must agree with that enum. With no flags set both lists are empty,
    /// and any code that indexes them by posInt throws.
    /// </summary>
    public void organisationList(){ 
        listSkinsObtenus = new List<GameObject>();
        numSkinsObtenus = new List<int>();    
        if(Manager.Instance.basketballBool.val){
            listSkinsObtenus.Add(listSkins[0]);
            numSkinsObtenus.Add(0);
        }
        if(Manager.Instance.baseballBool.val){
            listSkinsObtenus.Add(listSkins[1]);
            numSkinsObtenus.Add(1);
        }
        if(Manager.Instance.bowlingballBool.val){
            listSkinsObtenus.Add(listSkins[2]);
            numSkinsObtenus.Add(2);
        }
        if(Manager.Instance.poolball.val){
            listSkinsObtenus.Add(listSkins[3]);
            numSkinsObtenus.Add(3);
        }
        if(Manager.Instance.golfball.val){
            listSkinsObtenus.Add(listSkins[4]);
            numSkinsObtenus.Add(4);
        }
        if(Manager.Instance.football.val){
            listSkinsObtenus.Add(listSkins[5]);
            numSkinsObtenus.Add(5);
        }
        if(Manager.Instance.tennisball.val){
            listSkinsObtenus.Add(listSkins[6]);
            numSkinsObtenus.Add(6);
        }
        if(Manager.Instance.volleyball.val){
            listSkinsObtenus.Add(listSkins[7]);
            numSkinsObtenus.Add(7);
        }
    }    
}
