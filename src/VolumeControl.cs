/*
 * Keeps audio volume levels in one lazily created shared instance and combines them into final
 * playback volumes. Master, effects and background setters clamp to 0..1 through TrimVolume, while
 * both secret levels are stored as given. GetSFXVolume and GetBGVolume clamp a per-sound volume,
 * then multiply it by its category level, master and both secret levels.
 */
using UnityEngine;

public class VolumeControl
{
	// 単一インスタンスの生成
	  private static VolumeControl instance = null;
		  /// <summary>
		  /// Creates the instance on first call, so later callers share the same levels.
		  /// </summary>
		  public static VolumeControl GetInstance()
			  {
				  if (instance == null)
				  {
				    instance = new VolumeControl();
				  }
		    return instance;
			  }

		// Constructor
		public VolumeControl()
			{

			}

    	//それぞれのオーディオ用のVolume変数
			private float MasterVolume = 1.0f;
			private float SFXVolume = 1.0f;
			private float BGVolume = 1.0f;
			//シークレットのオーディオのVolume用変数
			private float SecretVolume = 1.0f;
			private float SecretVolume2 = 1.0f;



  //マスタVolume変更
		public void SetMasterVolume(float vol){
				MasterVolume = TrimVolume(vol);
		}

	  //効果音Volume変更
			public void SetSFXVolume(float vol){
					SFXVolume = TrimVolume(vol);
			}

	  //BGMVolume変更
		  public void SetBGVolume(float vol){
					BGVolume = TrimVolume(vol);
		  }


		//Volume値制御
			private float TrimVolume(float vol) {
			    // Example: 1.5 becomes 1 and -0.2 becomes 0.
			    if (vol > 1f) {
						  vol = 1f;
				    }
				    if (vol < 0f) {
						    vol = 0f;
				    }
				    return vol;
			}
  //SecretVolume操作
  	public void SecretVolumeControl(float vol){
  			SecretVolume = vol;
  	}
  //SecretVolume2 操作
  	public void SecretVolume2Control(float vol){
  			SecretVolume2 = vol;
  	}


  	//各Volumeの返却用メソッド
  		public float GetMasterVolume()
  			{
  				return MasterVolume;
  			}
  		public float GetSFXVolume(float vol)
  			{
  				// Example: vol 0.8, effects 0.5, master and both secret levels 1 gives 0.4.
  				return 	TrimVolume(vol)*SFXVolume*MasterVolume*SecretVolume*SecretVolume2;
  			}
  		public float GetBGVolume(float vol)
			  {
  				return  TrimVolume(vol)*BGVolume*MasterVolume*SecretVolume*SecretVolume2;
			  }



	    /*
	     * Start Method
	     */
		private void Start ()
		    {

	        }

	    /*
	     * Update Method
	     */
		private void Update ()
		    {
	        }


}
