/*
 * Fits a 720 by 1280 play area inside the canvas and covers the leftover space with bars. Init
 * builds a default layout when none is stored or the stored one fails TestRange, saves it to
 * PlayerPrefs and reads it back. DisplayRange turns Silder, HorizontalHide, VerticalHide and
 * HorizontalDisplay into the area's position and scale, bounds range, and calls UpdateOnce to
 * place the bars. Update repeats this each frame unless Dontupdate is set.
 */
using System;
using UnityEngine;
public class GameRange:MonoBehaviour {
/// <summary>
/// Set in Awake, so it is assigned before any Start runs.
/// </summary>
public static GameRange obj;

	public bool Dontupdate;

	public Range rangeObj;
	public Canvas MainCanvas;
	public float HorizontalHide ;//外围黑边矩形宽度(横边)
	public float VerticalHide ;//外围黑边矩形宽度(竖边)

	float silderMax ;
	float silderMin ;
	float silderValues ;
	public bool HorizontalDisplay ;
	public float Silder = 1;//设定画面左右位置
	/// <summary>
	/// TestRange accepts a width-to-height scale ratio within 0.05 of these limits, and
	/// DisplayRange bounds range to them.
	/// </summary>
	public float MaxBex_y = 1.2f ;
	public float MinBex_y = 1.0f;

	public bool testsavety = true;

	public Vector2 range ;
	public Vector2 Scals;
	/// <summary>
	/// Read statically by Global.BexX and BexY.
	/// </summary>
	public static Vector2 BexScals;

	public GameObject Left;
	public GameObject Right;
	public GameObject Up ;
	public GameObject Down ;
	public GameObject Centers;
	public bool inited;

	public void Awake(){
		obj = this;
	}

	public Vector2 ConstRange{
		get{
			return range;
		}
	}

	/// <summary>
	/// Canvas size as a scale of the 720 by 1280 layout; UpdateOnce subtracts the play area's own
	/// scale from it to size the bars.
	/// </summary>
	public Vector2 ConstScals{
		get{
			return 
				new Vector2( 
					MainCanvas.GetComponent<RectTransform> ().sizeDelta.x / 720,
					MainCanvas.GetComponent<RectTransform> ().sizeDelta.y / 1280
			    );
		}
	}

	public void Start () {
		Init ();		
		DisplayRange ();
	}

	/// <summary>
	/// A missing saved layout is built first; the saved layout is then read and, if it fails the
	/// ratio test, rebuilt. ReadRange then loads whatever SaveRange last wrote, so a bad layout
	/// never reaches the screen.
	/// </summary>
	public	void Init(){
		inited = true;
		if (Setting.InitRange.Item == false) {
			SetGreatLoacte ();
		}
		ReadRange ();
		if (TestRange () == false) {
			SetGreatLoacte ();
		}
		ReadRange ();

		if(Self.This!=null){
			Self.This.GetComponent<Self>().self.gameObject.transform.position = Range.InRange ( 0.5f, 0.2f, Global.ZjZ);
		}
	}

	/// <summary>
	/// DisplayRange re-derives the hide from the bounded range, so zero lasts only if the full
	/// canvas side passes those bounds; false means nothing changed.
	/// </summary>
	public bool SetFullScreen(bool enable){
		if (enable) {
			VerticalHide = 0;
			HorizontalHide = 0;
			return DisplayRange ();
		}
		return false;
	}

	/// <summary>
	/// Inputs are bounded first, and position and scale are set from them; range is bounded and the
	/// hide re-derived afterwards, which takes effect on the next call. Example: canvas 1440 by
	/// 1920, horizontal, HorizontalHide 360 and Silder 1 give range 1080 by 1920, offsets
	/// -180..180, x 180 and Scals 1.5.
	/// </summary>
	bool DisplayRange(){
		if (Silder > 1) {
			Silder = 1;
		} else
		if (Silder < 0) {
			Silder = 0;
		}
		if (VerticalHide < 0) {
			VerticalHide = 0;
		}else
		if (VerticalHide > MainCanvas.GetComponent<RectTransform> ().sizeDelta.y) {
			VerticalHide = MainCanvas.GetComponent<RectTransform> ().sizeDelta.y;
		}
		if (HorizontalHide < 0) {
			HorizontalHide = 0;
		}else
		if (HorizontalHide > MainCanvas.GetComponent<RectTransform> ().sizeDelta.x) {
			HorizontalHide = MainCanvas.GetComponent<RectTransform> ().sizeDelta.x;
		}

		if(HorizontalDisplay){
			range = new Vector2(
				MainCanvas.GetComponent<RectTransform>().sizeDelta.x - HorizontalHide
				,MainCanvas.GetComponent<RectTransform>().sizeDelta.y - VerticalHide);
			//for RectTransform
			silderMin = (range.x-MainCanvas.GetComponent<RectTransform>().sizeDelta.x)/2;
			// The span is symmetric, so Silder 0.5 centres the area.
			silderMax = -silderMin;
			silderValues = silderMax - silderMin;
			GetComponent<RectTransform>().localPosition = new Vector3(
			                                                          silderMin + Silder*silderValues
			                                                          ,((range.y-MainCanvas.GetComponent<RectTransform>().sizeDelta.y))/2f);
		}else{
			range = new Vector2(
				MainCanvas.GetComponent<RectTransform>().sizeDelta.x - HorizontalHide
				,MainCanvas.GetComponent<RectTransform>().sizeDelta.y - VerticalHide);

			//for RectTransform
			silderMin = (range.y-MainCanvas.GetComponent<RectTransform>().sizeDelta.y)/2;
			silderMax = -silderMin;
			silderValues = silderMax - silderMin;
			GetComponent<RectTransform>().localPosition = new Vector3(
				((range.x-MainCanvas.GetComponent<RectTransform>().sizeDelta.x))/2,
				                                          silderMin + Silder*silderValues	    );
		}
		
		Scals = new Vector2(
			range.x / 720,
			range.y / 1280
			);
		BexScals = Scals;
		GetComponent<RectTransform>().localScale = new Vector3(Scals.x, Scals.y,1);
		if (HorizontalDisplay) {
			// With the 1920 high canvas and default limits the bounds are 1080 and 1296;
			// HorizontalHide then becomes the remainder of the canvas width.
			range.x = Safety.Between (
				MaxBex_y*(MainCanvas.GetComponent<RectTransform>().sizeDelta.y  / 1280) * 720,
				MinBex_y*(MainCanvas.GetComponent<RectTransform>().sizeDelta.y  / 1280) * 720, range.x);
			range.x = Safety.Between (
				MainCanvas.GetComponent<RectTransform> ().sizeDelta.x,0 ,  range.x);
			HorizontalHide = MainCanvas.GetComponent<RectTransform>().sizeDelta.x - range.x;
		} else {
			range.y = Safety.Between (
				MainCanvas.GetComponent<RectTransform>().sizeDelta.x / 720 / MinBex_y*1280
				,MainCanvas.GetComponent<RectTransform>().sizeDelta.x / 720 / MaxBex_y*1280
				, range.y);
			range.y = Safety.Between (
				MainCanvas.GetComponent<RectTransform> ().sizeDelta.y
				,0,  range.y);
			VerticalHide = MainCanvas.GetComponent<RectTransform>().sizeDelta.y - range.y;
		}
		// Changes that UpdateOnce makes to Silder or the hides show on the next call.
		UpdateOnce ();
		return true;
	}
	
	/// <summary>
	/// With a 1440 by 1920 canvas the scales are 2 and 1.5, so the layout is horizontal with
	/// HorizontalHide (2 - 1.5) * 720 = 360.
	/// </summary>
	public void SetGreatLoacte(){
		Silder = 1f;
		float canvasWRealtive = MainCanvas.GetComponent<RectTransform> ().sizeDelta.x/720;
		float canvasHRealtive = MainCanvas.GetComponent<RectTransform> ().sizeDelta.y/1280;
		if (canvasHRealtive >= canvasWRealtive) {
			HorizontalDisplay = false;
			VerticalHide = (canvasHRealtive - canvasWRealtive) * 1280;
		} else {
			HorizontalDisplay = true;
			HorizontalHide = (canvasWRealtive - canvasHRealtive) * 720;
		}
		DisplayRange();
		SaveRange ();
	}

	/// <summary>
	/// Setting InitRange lets Init skip the default layout next time.
	/// </summary>
	public void SaveRange(){
		Setting.InitRange.Item = true;
		PlayerPrefs.SetFloat(" HorizontalHide",HorizontalHide);
		PlayerPrefs.SetFloat("VerticalHide",VerticalHide);
		PlayerPrefs.SetInt("HorizontalDisplay",HorizontalDisplay?1:0);
		PlayerPrefs.SetFloat("Silder",Silder);
	}

	/// <summary>
	/// Absent keys read as 0, which gives vertical display, zero hides and Silder 0.
	/// </summary>
	public void ReadRange(){
		HorizontalHide = PlayerPrefs.GetFloat (" HorizontalHide");
		VerticalHide = PlayerPrefs.GetFloat ("VerticalHide");
		HorizontalDisplay = PlayerPrefs.GetInt ("HorizontalDisplay")==1?true:false ;
		Silder = PlayerPrefs.GetFloat ("Silder");
		DisplayRange ();
		rangeObj.SetRange ();
	}

	/// <summary>
	/// A range of 1.5 by 1.5 gives 1, inside 0.95..1.25 with the defaults. The zero checks matter
	/// because when both are zero wh is NaN, and NaN fails both comparisons.
	/// </summary>
	public bool TestRange(){
		float width = range.x / 720;
		float height = range.y / 1280;
		float wh = width / height;
		if (wh > MaxBex_y+0.05f || wh < MinBex_y-0.05f||width == 0||height == 0) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// The hidden amount moves to the other axis along with the orientation.
	/// </summary>
	public void SetHVTurn(){
		HorizontalDisplay = !HorizontalDisplay;
		float jh = HorizontalHide;
		HorizontalHide = VerticalHide;
		VerticalHide = jh;
		DisplayRange ();
	}

	public void Update(){
		if (Dontupdate) {
			return;
		}
		DisplayRange();
		testsavety = TestRange();
	}

	/// <summary>
	/// UpdateOnce adds these drag sizes on every call, so the values keep accumulating while they
	/// are non-zero.
	/// </summary>
	public Drag_button_Y size = null;
	public Drag_button_Y pos = null;
	public float LeftMove;
	public float RightMOve;
	public float Upmove;
	public float Downmove;
	/// <summary>
	/// Example: canvas 1440 wide, HorizontalHide 360, Silder 1, and scales 2 and 1.5 give Left a
	/// LeftMove of 360, an x scale of 0.5 and an x position of -720 + 180 = -540; Right gets zero.
	/// </summary>
	public void UpdateOnce(){
		if (size != null && pos != null) {
			Silder += pos.size / 100;
			HorizontalHide +=size.size * MainCanvas.GetComponent<RectTransform> ().sizeDelta.x  / 100 ;
			VerticalHide += size.size * MainCanvas.GetComponent<RectTransform> ().sizeDelta.y / 100 ;
		}
		if (Centers.activeSelf) {
			if (HorizontalDisplay) {
				VerticalHide = 0;
				Left.SetActive (true);
				Right.SetActive (true);
				Up.SetActive (false);
				Down.SetActive (false);
				LeftMove = HorizontalHide * Silder;
				RightMOve = HorizontalHide * (1-Silder);
				Left.transform.localScale = new Vector3 ((ConstScals.x - transform.localScale.x)*Silder,ConstScals.y, Left.transform.localScale.z);
				Right.transform.localScale = new Vector3((ConstScals.x - transform.localScale.x)*(1-Silder),ConstScals.y, Right.transform.localScale.z);
				Left.transform.localPosition = new Vector3 (
					MainCanvas.GetComponent<RectTransform>().sizeDelta.x * (-0.5f) + LeftMove *0.5f
					,0
					,transform.position.z
				);
				Right.transform.localPosition = new Vector3 (
					MainCanvas.GetComponent<RectTransform>().sizeDelta.x * ( 0.5f) - RightMOve *0.5f
					,0
					,transform.position.z
					);
			} else {
				HorizontalHide = 0;
				Down.SetActive (true);
				Up.SetActive (true);
				Left.SetActive (false);
				Right.SetActive (false);
				Upmove = VerticalHide* (1-Silder);
				Downmove = VerticalHide * Silder;
				Up.transform.localScale = new Vector3 (ConstScals.x,(ConstScals.y - transform.localScale.y)*(1-Silder), Up.transform.localScale.z);
				Down.transform.localScale = new Vector3 (ConstScals.x,(ConstScals.y - transform.localScale.y)*Silder, Down.transform.localScale.z);
				Up.transform.localPosition = new Vector3 (
					0
					, MainCanvas.GetComponent<RectTransform>().sizeDelta.y * ( 0.5f) - Upmove *0.5f
					,transform.position.z
					);
				Down.transform.localPosition = new Vector3 (
					0
					, MainCanvas.GetComponent<RectTransform>().sizeDelta.y * (-0.5f)+ Downmove *0.5f
					,transform.position.z
				);
			}
		} else {
			Up.SetActive (false);
			Down.SetActive (false);
			Left.SetActive (false);
			Right.SetActive (false);
		}
	}
}
