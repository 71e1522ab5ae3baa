/*
 * Shared static state for the game. Timing and scale properties read Unity's Time and
 * GameRange.BexScals, and fixed depth values order layers along z. Setting stores the on-screen
 * control layout in numbered PlayerPrefs keys and picks which control object is active. Stage
 * holds unlock flags and two mode toggles and starts a run through Game.NewStage, which resets the
 * run counters and saves them. FixedReadStage restores them only while key g10 holds "true", which
 * EndGame_NotSave clears.
 */
using UnityEngine;

public static class Global{
	public static float Stemptime{
		get{
			return Time.fixedDeltaTime;
		}
	}

	public static float Updatetime{
		get{
			return Time.deltaTime;
		}
	}

	/// <summary>
	/// Frame length measured in fixed steps; a 0.02 s frame with a 0.01 s fixed step gives 2.
	/// </summary>
	public static float FixeUpdate{
		get{
			return Time.deltaTime/Time.fixedDeltaTime;
		}
	}

	public static float BexX{
		get{
			return GameRange.BexScals.x;
		}
	}
	
	public static float BexY{
		get{
			return GameRange.BexScals.y;
		}
	}

	/// <summary>
	/// Weighted 3:1 toward the horizontal scale; BexX 1.5 and BexY 1.0 give 1.125 + 0.25 = 1.375.
	/// </summary>
	public static float BexX_Y{
		get{
			return BexX*0.75f + BexY*0.25f;
		}
	}

	public static databool 高帧率模式 = new databool("高帧率模式",true);

	/// <summary>
	/// Depths fall from EnemyZ -1 to EffectZ -7, with Ox_Dm between DmZ and OxZ; BackZ, UIz and
	/// GlobalEffectZ sit outside that band.
	/// </summary>
	public static float EnemyZ = -1;
	public static float ZidanZ = -2;
	public static float ZjZ = -3;
	public static float PicZ = -4;
	public static float DmZ = -5;
	public static float Ox_Dm = -5.5f;
	public static float OxZ = -6;
	public static float EffectZ = -7;

	public static float BackZ = 0;
	public static float UIz = -100;
	public static float GlobalEffectZ = -200;
	/// <summary>
	/// Equal to 100/60, the ratio between a 100-step rate and a 60-step rate.
	/// </summary>
	public static readonly float Fix = 1.6666666f;

	/// <summary>
	/// The control layout is held in static fields; nothing is loaded until ReadFromFile runs, and
	/// changes persist only after Save.
	/// </summary>
	public class Setting{
		public static Vector3 YaoGan坐标;
		public static Vector3 YaoGan大小;
		public static Vector3 YaoGan内部大小;
		public static Color YaoGan透明度;
		public static int YaoGan轴设定;
		
		public static Vector3 Shoot坐标;
		public static Vector3 Shoot大小;
		
		public static Vector3 Hptell坐标;
		public static Vector3 Hptell大小;
		
		public static Vector3 Pause坐标;
		public static Vector3 Pause大小;
		
		public static Vector3 YaoLing坐标;
		public static Vector3 YaoLing大小;
		
		public static Vector3 gaosu坐标;
		public static Vector3 gaosu大小;
		
		
		/// <summary>
		/// Each field maps to a numbered key with an axis or channel suffix, and ReadFromFile reads
		/// the same strings, so renaming a key here requires the same change there; YaoGan轴设定 is
		/// stored as an int under 5y.
		/// </summary>
		public static void Save(){
			PlayerPrefs.SetFloat ("1x",YaoGan坐标.x);
			PlayerPrefs.SetFloat ("1y",YaoGan坐标.y);
			PlayerPrefs.SetFloat ("1z",YaoGan坐标.z);
			
			PlayerPrefs.SetFloat ("2x",YaoGan大小.x);
			PlayerPrefs.SetFloat ("2y",YaoGan大小.y);
			PlayerPrefs.SetFloat ("2z",YaoGan大小.z);
			
			PlayerPrefs.SetFloat ("3x",YaoGan内部大小.x);
			PlayerPrefs.SetFloat ("3y",YaoGan内部大小.y);
			PlayerPrefs.SetFloat ("3z",YaoGan内部大小.z);
			
			PlayerPrefs.SetFloat ("4r",YaoGan透明度.r);
			PlayerPrefs.SetFloat ("4g",YaoGan透明度.g);
			PlayerPrefs.SetFloat ("4b",YaoGan透明度.b);
			PlayerPrefs.SetFloat ("4a",YaoGan透明度.a);

			PlayerPrefs.SetInt ("5y",YaoGan轴设定);
			
			PlayerPrefs.SetFloat ("6x",Shoot坐标.x);
			PlayerPrefs.SetFloat ("6y",Shoot坐标.y);
			PlayerPrefs.SetFloat ("6z",Shoot坐标.z);
			
			PlayerPrefs.SetFloat ("7x",Shoot大小.x);
			PlayerPrefs.SetFloat ("7y",Shoot大小.y);
			PlayerPrefs.SetFloat ("7z",Shoot大小.z);
			
			PlayerPrefs.SetFloat ("8x",Hptell坐标.x);
			PlayerPrefs.SetFloat ("8y",Hptell坐标.y);
			PlayerPrefs.SetFloat ("8z",Hptell坐标.z);
			
			PlayerPrefs.SetFloat ("9x",Hptell大小.x);
			PlayerPrefs.SetFloat ("9y",Hptell大小.y);
			PlayerPrefs.SetFloat ("9z",Hptell大小.z);
			
			PlayerPrefs.SetFloat ("10x",Pause坐标.x);
			PlayerPrefs.SetFloat ("10y",Pause坐标.y);
			PlayerPrefs.SetFloat ("10z",Pause坐标.z);
			
			PlayerPrefs.SetFloat ("11x",Pause大小.x);
			PlayerPrefs.SetFloat ("11y",Pause大小.y);
			PlayerPrefs.SetFloat ("11z",Pause大小.z);
			
			PlayerPrefs.SetFloat ("12x",YaoLing坐标.x);
			PlayerPrefs.SetFloat ("12y",YaoLing坐标.y);
			PlayerPrefs.SetFloat ("12z",YaoLing坐标.z);
			
			PlayerPrefs.SetFloat ("13x",YaoLing大小.x);
			PlayerPrefs.SetFloat ("13y",YaoLing大小.y);
			PlayerPrefs.SetFloat ("13z",YaoLing大小.z);
			
			
			PlayerPrefs.SetFloat ("14x",gaosu坐标.x);
			PlayerPrefs.SetFloat ("14y",gaosu坐标.y);
			PlayerPrefs.SetFloat ("14z",gaosu坐标.z);
			
			PlayerPrefs.SetFloat ("15x",gaosu大小.x);
			PlayerPrefs.SetFloat ("15y",gaosu大小.y);
			PlayerPrefs.SetFloat ("15z",gaosu大小.z);
		}

		/// <summary>
		/// PlayerPrefs returns 0 for absent keys, so before the first Save every value except
		/// YaoGan坐标.z comes back zero, including the color's alpha.
		/// </summary>
		public static void ReadFromFile(){
			// The z component comes from UIz, not from the stored 1z key.
			YaoGan坐标 =  new Vector3(
				PlayerPrefs.GetFloat ("1x"),
				PlayerPrefs.GetFloat ("1y"),
				UIz
			);

			YaoGan大小 = new Vector3(
				PlayerPrefs.GetFloat ("2x"),
				PlayerPrefs.GetFloat ("2y"),
				PlayerPrefs.GetFloat ("2z")
			);
			
			YaoGan透明度 = new Color(
				PlayerPrefs.GetFloat ("4r"),
				PlayerPrefs.GetFloat ("4g"),
				PlayerPrefs.GetFloat ("4b"),
				PlayerPrefs.GetFloat ("4a")
			);
			
			YaoGan内部大小 = new Vector3(
				PlayerPrefs.GetFloat ("3x"),
				PlayerPrefs.GetFloat ("3y"),
				PlayerPrefs.GetFloat ("3z")
			);
			
			Shoot坐标 = new Vector3(
				PlayerPrefs.GetFloat ("6x"),
				PlayerPrefs.GetFloat ("6y"),
				PlayerPrefs.GetFloat ("6z")
			);
			
			Shoot大小 = new Vector3(
				PlayerPrefs.GetFloat ("7x"),
				PlayerPrefs.GetFloat ("7y"),
				PlayerPrefs.GetFloat ("7z")
			);
			
			YaoLing坐标 = new Vector3(
				PlayerPrefs.GetFloat ("12x"),
				PlayerPrefs.GetFloat ("12y"),
				PlayerPrefs.GetFloat ("12z")
			);
			
			YaoLing大小 = new Vector3(
				PlayerPrefs.GetFloat ("13x"),
				PlayerPrefs.GetFloat ("13y"),
				PlayerPrefs.GetFloat ("13z")
			);
			
			Hptell坐标 = new Vector3(
				PlayerPrefs.GetFloat ("8x"),
				PlayerPrefs.GetFloat ("8y"),
				PlayerPrefs.GetFloat ("8z")
			);
			
			Hptell大小 = new Vector3(
				PlayerPrefs.GetFloat ("9x"),
				PlayerPrefs.GetFloat ("9y"),
				PlayerPrefs.GetFloat ("9z")
			);
			
			Pause坐标 = new Vector3(
				PlayerPrefs.GetFloat ("10x"),
				PlayerPrefs.GetFloat ("10y"),
				PlayerPrefs.GetFloat ("10z")
			);
			
			Pause大小 = new Vector3(
				PlayerPrefs.GetFloat ("11x"),
				PlayerPrefs.GetFloat ("11y"),
				PlayerPrefs.GetFloat ("11z")
			);
			
			gaosu坐标 = new Vector3(
				PlayerPrefs.GetFloat ("14x"),
				PlayerPrefs.GetFloat ("14y"),
				PlayerPrefs.GetFloat ("14z")
			);
			
			gaosu大小 = new Vector3(
				PlayerPrefs.GetFloat ("15x"),
				PlayerPrefs.GetFloat ("15y"),
				PlayerPrefs.GetFloat ("15z")
			);
			
			
			YaoGan轴设定 = PlayerPrefs.GetInt ("5y");
		}

		/// <summary>
		/// Only 2 and 3 leave the joystick path; 0, 1, 4 and any other value call Ctrl摇杆控制,
		/// including the 0 read when nothing is stored.
		/// </summary>
		public static void UpdateCtrl(GameObject yaogan,GameObject fangxj){
			switch (YaoGan轴设定) {
			case 0:
				Ctrl摇杆控制(yaogan,  fangxj);
				break;
			case 1:
				Ctrl摇杆控制(yaogan,  fangxj);
				break;
			case 2:
				Ctrl方向键(yaogan,  fangxj);
				break;
			case 3:
				Ctrl触摸(yaogan,  fangxj);
				break;
			case 4:
				Ctrl摇杆控制(yaogan,  fangxj);
				break;
			default:
				Ctrl摇杆控制(yaogan,  fangxj);
				break;
			}
		}

		/// <summary>
		/// Each of the three Ctrl helpers sets both objects: this one shows yaogan and hides f,
		/// Ctrl方向键 does the reverse, and Ctrl触摸 hides both.
		/// </summary>
		public static void Ctrl摇杆控制 (GameObject yaogan,GameObject f){
			yaogan.SetActive (true);
			f.SetActive (false);
		}

		public static void Ctrl方向键 (GameObject yaogan,GameObject f){
			yaogan.SetActive (false);
			f.SetActive (true);
		}

		public static void Ctrl触摸 (GameObject yaogan,GameObject f){
			yaogan.SetActive (false);
			f.SetActive (false);
		}
	}

	public class Stage{
	/// <summary>
	/// The ordinal values matter: Game stores the difficulty as an int under g9 and casts it back.
	/// </summary>
	public enum Diffcult{
			Easy = 0,
			Normal =1,
			Hard = 2,
			Lunatic = 3
		}

		/// <summary>
		/// Game stores this as an int under g8, so reordering the members changes what saved runs
		/// load as.
		/// </summary>
		public enum GameStage{
			Diffcult = 0,
			Extra = 1,
			Phantom = 2,
			Special = 3,
			Final = 4,
			LastWork = 5,
			Story_dfydt = 6,
			helpMode = 7
		}
		
		public static databool lock_Normal = new databool("lock_Normal",true);
		public static databool lock_Hard = new databool("lock_Hard",true);
		public static databool lock_Lunatic = new databool(" lock_Lunatic ",true);
		public static databool lock_Ph = new databool("lock_Ph",true);
		public static databool lock_Sp = new databool("lock_Sp",true);
		public static databool lock_Fn = new databool("lock_Fn",true);
		public static databool lock_Lw = new databool("lock_Lw", true);
		public static databool Lock_Ex = new databool("lock_Ex", true);
		public static databool Lock_diffcult = new databool("lock_diffcult", false);

		
		public static databool Lock_Story = new databool("lock_Story",true);
	
		public static bool Begin = false;
	
	
		/// <summary>
		/// The first read seeds the key with 0, so an absent key reads false; the bool overload
		/// writes 1 or 0.
		/// </summary>
		public static bool AutoBoob(){
			if(!PlayerPrefs.HasKey("AutoBoob")){
				PlayerPrefs.SetInt("AutoBoob",0);
			}
			return PlayerPrefs.GetInt("AutoBoob")==1;
		}
		
		public static void AutoBoob(bool b){
			PlayerPrefs.SetInt("AutoBoob",b?1:0);
		}
		
		/// <summary>
		/// Follows the same seed-then-read pattern as AutoBoob, under the key OneLife.
		/// </summary>
		public static bool OneLife(){
			if(!PlayerPrefs.HasKey("OneLife")){
				PlayerPrefs.SetInt("OneLife",0);
			}
			return PlayerPrefs.GetInt("OneLife")==1;
		}
		
		public static void OneLife(bool b){
			PlayerPrefs.SetInt("OneLife",b?1:0);
		}
		
		/// <summary>
		/// Easy is never locked; other difficulties and stages read their flag's Item. diff matters
		/// only for GameStage.Diffcult, and helpMode or any value outside the cases returns true.
		/// </summary>
		public static bool Lock_(GameStage stage, Diffcult diff=Diffcult.Easy){
			switch(stage){
			case GameStage.Diffcult:
				switch(diff){
				case Diffcult.Easy: return false;
				case Diffcult.Normal: return lock_Normal.Item;
				case Diffcult.Hard: return lock_Hard.Item;
				case Diffcult.Lunatic: return lock_Lunatic.Item;
				default: return true;
				}
			case GameStage.Extra:
				return Lock_Ex.Item;
			case GameStage.Phantom:
				return lock_Ph.Item;
			case GameStage.Special:
				return lock_Sp.Item;
			case GameStage.Final:
				return lock_Fn.Item;
			case GameStage.LastWork:
				return lock_Lw.Item;
			case GameStage.Story_dfydt:
				return Lock_Story.Item;
			default: return true;
			}
		}
		
		/// <summary>
		/// Sets Begin, then starts a run with NewStage's default character and shot type; the
		/// difficulty defaults to Lunatic here.
		/// </summary>
		public static void StageBegin(GameStage stages, Diffcult diff = Diffcult.Lunatic){
			Begin = true;
			Game.NewStage(stages,diff);
		}
		
		public static void ReadStageLock(){
			
		}
		/// <summary>
		/// Writes lockint as-is under the given key.
		/// </summary>
		public static void WriteLock(string locks,int lockint){
			PlayerPrefs.SetInt(locks,lockint);
		}
	}
	
	/// <summary>
	/// State of the current run, persisted as one set of PlayerPrefs keys by SaveStage and
	/// ReadStageInfor.
	/// </summary>
	public class Game{
		public enum Careter{
			博丽灵梦,
			比那名居天子
		}
		public static Careter careter;
		public static int Careter_Shootingtages;
		
		public static string save;
		public static int Stage面数;
		public static Stage.GameStage StageP;
		public static Stage.Diffcult StageDiffcult;

		public static int hps;			
		public static int boobs;			
		public static int powers;			
		public static int greads;			
		public static int 机会;			
		public static int allshoot;			
		public static int shootin;			
		public static int allput;			
		public static int putin;			
		public static int miss;	
		
		public static int NowMap;
		public static int NowMusic;

		/// <summary>
		/// Writes every run field; ReadStageInfor must use the same key for each field, and enums
		/// are stored as their int values.
		/// </summary>
		private static void SaveStage(){
			PlayerPrefs.SetInt("CC",(int)careter);
			PlayerPrefs.SetInt("CT",Careter_Shootingtages);
			
			PlayerPrefs.SetString("g10",save);
			PlayerPrefs.SetInt("g1",Stage面数);
			PlayerPrefs.SetInt("g8",(int)StageP);
			PlayerPrefs.SetInt("g9",(int)StageDiffcult);
			
			PlayerPrefs.SetInt("g14",hps);			
			PlayerPrefs.SetInt("g15",boobs);			
			PlayerPrefs.SetInt("g16",powers);			
			PlayerPrefs.SetInt("g7",greads);			
			PlayerPrefs.SetInt("g13",机会);			
			PlayerPrefs.SetInt("g2",allshoot);			
			PlayerPrefs.SetInt("g3",shootin);			
			PlayerPrefs.SetInt("g4",allput);			
			PlayerPrefs.SetInt("g5",putin);			
			PlayerPrefs.SetInt("g6",miss);
			
			PlayerPrefs.SetInt("g11",NowMap);
			PlayerPrefs.SetInt("g12",NowMusic);
		}
		
		/// <summary>
		/// The int casts are unchecked, so a stored value outside an enum's members gives an
		/// unnamed enum value instead of an error.
		/// </summary>
		private static void ReadStageInfor(){
			careter = (Careter)PlayerPrefs.GetInt("CC");
			Careter_Shootingtages = PlayerPrefs.GetInt("CT");
			
			save = PlayerPrefs.GetString("g10");
			Stage面数	= PlayerPrefs.GetInt("g1");
			StageP = (Stage.GameStage)PlayerPrefs.GetInt("g8");
			StageDiffcult =(Stage.Diffcult)PlayerPrefs.GetInt("g9");
			
			
			hps =	PlayerPrefs.GetInt("g14");			
			boobs=	PlayerPrefs.GetInt("g15");			
			powers=	PlayerPrefs.GetInt("g16");			
			greads=	PlayerPrefs.GetInt("g7");			
			机会=	PlayerPrefs.GetInt("g13");			
			allshoot=	PlayerPrefs.GetInt("g2");			
			shootin=	PlayerPrefs.GetInt("g3");			
			allput=	PlayerPrefs.GetInt("g4");			
			putin=	PlayerPrefs.GetInt("g5");			
			miss=	PlayerPrefs.GetInt("g6");
			
			NowMap =  PlayerPrefs.GetInt("g11");
			NowMusic = PlayerPrefs.GetInt("g12");
		}
		
		/// <summary>
		/// Only g10 changes; the other run keys stay stored, but FixedReadStage no longer loads
		/// them.
		/// </summary>
		public static void EndGame_NotSave(){
			PlayerPrefs.SetString("g10","false");
		}
		
		public static uint gamespeed = 100;
		
		/// <summary>
		/// Every new run starts with 3 hps, 3 boobs and 3 机会, Stage面数 1, and all other counters,
		/// map and music at 0. It is saved at once with save set to true.
		/// </summary>
		public static void NewStage(Stage.GameStage stage,Stage.Diffcult diffcult,
			Careter careters = Careter.博丽灵梦 ,
			int careter_shoottage =0 ){
			
			careter = careters;
			Careter_Shootingtages=careter_shoottage;
			
			save = "true";
			Stage面数 = 1;
			StageP = stage;
			StageDiffcult=diffcult;
			
			hps	=	3;
			boobs=	3;
			powers=	0;
			greads=	0;
			机会= 	3;
			allshoot=	0;
			shootin=	0;
			allput=	0;
			putin=	0;
			miss=	0;
			
			NowMap= 0;
			NowMusic = 0;
			SaveStage();
		}
		
		/// <summary>
		/// Saves the whole run state, not just the character, so the current counters are written
		/// too.
		/// </summary>
		public static void ReCareter(Careter careters ,int caretertage){
			careter = careters;
			Careter_Shootingtages=caretertage;
			SaveStage();
		}
		
		/// <summary>
		/// Marking save true before writing keeps g10 as true, so a later FixedReadStage accepts
		/// the data.
		/// </summary>
		public static void FixedSaveStage(){
			save = "true";
			SaveStage();
		}
		
		/// <summary>
		/// An absent g10 key reads as an empty string, so with nothing saved this returns false and
		/// leaves the fields untouched.
		/// </summary>
		public static bool FixedReadStage(){	
			if(PlayerPrefs.GetString("g10")	 == "true"){
				ReadStageInfor();
				return true;
			} 
			return false;
		}
	}
}
