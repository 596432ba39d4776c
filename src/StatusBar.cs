/*
 * Animates three stat bars: health, defense and move speed, stored at indexes 0, 1 and 2 in the
 * order Start finds them. UpdateStats records target values. Each Update moves the shown value
 * toward its target with acceleration and redraws the bar as a level label, a fill for progress
 * within that level and splitters marking each point of the level's requirement. Levels come from
 * StatsTable's cumulative thresholds.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatusBar : MonoBehaviour
{
	public static StatusBar instance = null;
	/// <summary>
	/// Level L is reached once a stat is at least StatsTable[L-1]; with 20 entries, levels run from
	/// 0 to 20, and 20 is the maximum.
	/// </summary>
	int[] StatsTable = { 2, 4, 7, 10, 14, 19, 24, 30, 36, 43, 50, 57, 64, 72, 80, 88, 96, 104, 112, 120 };
	List<UISprite> BarsFill = new List<UISprite>();
	List<List<UISprite>> BarsSplitter = new List<List<UISprite>>();
	int NumOfSplitter;
	public GameObject Splitter;
	List<UILabel> BarsValue = new List<UILabel>();
	float BarLength;
	float BarStart;
	
	List<int> NewStats = new List<int>();
	List<float> OldStats = new List<float>();
	List<float> StatChaseSpd = new List<float>();
	List<bool> BarNeedUpdate = new List<bool>();
	
	float StatChaseAccel = 1.0f;
	
	public List<UISprite> BarBGs = new List<UISprite>();
	
	int NumOfStat = 3;
	
	private void Start()
	{
		instance = this;
		
		int total = StatsTable.Length;
		
		if( total < 2)
		{
			NumOfSplitter = StatsTable[0];
		}
		else
		{
			// Sized from the last level's requirement: 120 - 112 = 8, so each bar gets 7
			// splitters. This must happen before GetBarObjects, which clones that many.
			NumOfSplitter = GetRequiredStat(total-1) - 1;
		}
	
		DebugUtils.Assert( Splitter != null, "Need assign splitter object for cloning");

		//Health Bar
		Transform HealthBar = DebugUtils.FindChild( transform, "HpStatBar" );
		GetBarObjects(HealthBar);
		
		//DefenseBar
		Transform DefenseBar = DebugUtils.FindChild( transform, "DefStatBar" );
		GetBarObjects(DefenseBar);
		
		//MoveSpeedBar
		Transform MoveSpeedBar = DebugUtils.FindChild( transform, "MoveStatBar" );
		GetBarObjects(MoveSpeedBar);
		
		// Bar geometry comes from the first fill sprite only, so all bars must share its length
		// and position. BarStart is its left edge; for example, a scale of 200 centred at 0 gives
		// -100.
		BarLength = BarsFill[0].transform.localScale.x;
		float BarOriginPos = BarsFill[0].transform.localPosition.x;
		BarStart = BarOriginPos - ( BarLength / 2.0f);
		
		for( int stat = 0; stat < NumOfStat; stat++)
		{
			NewStats.Add(0);
			OldStats.Add(0.0f);
			StatChaseSpd.Add(0.0f);
			
			BarNeedUpdate.Add(true);
		}
	}
	
	void GetBarObjects( Transform Bar )
	{
		Transform BarFill = DebugUtils.FindChild( Bar, "StatBarFill");
		UISprite BarFillSprite = BarFill.GetComponent<UISprite>();
		DebugUtils.Assert( BarFillSprite != null, "Cannot find UISprite");
		BarsFill.Add( BarFillSprite );

		Transform BarValue = DebugUtils.FindChild( Bar, "StatBarValue");
		UILabel BarValueLabel = BarValue.GetComponent<UILabel>();
		DebugUtils.Assert( BarValueLabel != null, "Cannot find UILabel");
		BarsValue.Add( BarValueLabel );
		
		// barIndex matches the bar's index in BarsFill and BarsValue because all three lists grow
		// together.
		int barIndex = BarsSplitter.Count;
		BarsSplitter.Add( new List<UISprite>() );
		for(int i = 0; i< NumOfSplitter; i++)
		{
			GameObject go = Instantiate( Splitter, Vector3.zero, Quaternion.identity) as GameObject;
			DebugUtils.Assert( go != null, "Failed to clone Splitter");
			
			go.transform.parent = Bar;
			go.transform.name = Bar.name + "_Splitter";
			
			go.transform.localScale = Splitter.transform.localScale;
			
			UISprite SplitterSprite = go.transform.GetComponent<UISprite>();
			DebugUtils.Assert( SplitterSprite != null, "Cannot find UISprite");
			
			BarsSplitter[barIndex].Add( SplitterSprite );
		}
	}

	private void Update()
	{
		UpdateAllBar();
	}
	
	public void UpdateStats( int Hp, int Def, int Move)
	{
		// Only a changed value restarts the chase. StatChaseSpd is kept, so if the target
		// reverses, the speed must first slow down.
		if( NewStats[0] != Hp)
		{
			NewStats[0] = Hp;
			BarNeedUpdate[0] = true;
		}
		
		if( NewStats[1] != Def)
		{
			NewStats[1] = Def;
			BarNeedUpdate[1] = true;
		}
		
		if( NewStats[2] != Move)
		{
			NewStats[2] = Move;
			BarNeedUpdate[2] = true;
		}
	}
	
	private void UpdateAllBar()
	{
		for( int i = 0; i < NumOfStat; i++)
		{
			if( BarNeedUpdate[i] )
			{
				float newStat = NewStats[i];
				float currStat = OldStats[i];
		
				float diff = newStat - currStat;
				float diffSign = ( diff > 0 ) ? 1.0f : -1.0f;
				
				// Speed grows by StatChaseAccel per second toward the target, so the shown value
				// covers about t²/2 in t seconds; going from 0 to 10 takes roughly 4.5 s.
				StatChaseSpd[i] += StatChaseAccel * diffSign * Time.deltaTime;
					OldStats[i] += StatChaseSpd[i] * Time.deltaTime;
				
				// Once the value passes the target, it snaps there, the speed resets and the bar
				// stops updating.
				bool overshoot = (( diff > 0 ) && OldStats[i] >= newStat) ||
								 (( diff < 0 ) && OldStats[i] <= newStat);
				
				//Reach Destination?
				if( overshoot )
				{
					StatChaseSpd[i] = 0.0f;
					OldStats[i] = newStat;
					BarNeedUpdate[i] = false;
				}
				
				
				UpdateBar( i, OldStats[i] );
			}
		}
	}
	
	private void UpdateBar( int index, float stat )
	{
		// Example: a stat of 8.5 truncates to 8, which is level 3 (7 ≤ 8 < 10). The requirement is
		// 10 - 7 = 3 and the leftover is 1.5, so the fill is 0.5 and the label shows 3.
		int lv = FindLevel((int)stat);
		int required = GetRequiredStat(lv);
		
		BarsValue[index].text = lv.ToString();
		
		// Level 20 means the stat reached 120; required is -1 there and is not used.
		if( lv < StatsTable.Length )
		{
			float left = GetLeftOver(stat,lv);	
			//Scale Bar
			BarsFill[index].fillAmount = left / required;
			BarBGs[index].spriteName = "PlayerStat_Bar";
		
			//Control Splitter
			float EachPartLength = BarLength / required;
			for(int j = 0; j< NumOfSplitter; j++)
			{
				//First 
				if( j < required )
				{
					BarsSplitter[index][j].gameObject.SetActive( true );
					// Splitter j sits at (j + 1) / required of the bar. With a requirement of 3,
					// splitters fall at one third, two thirds and the right end, and the rest are
					// hidden.
					BarsSplitter[index][j].transform.localPosition = new Vector3( BarStart + (j+1) * EachPartLength, 0, 0);
				}
				//Cannot display BarsSplitter anymore, amount of level needed exceed display
				else
				{
					BarsSplitter[index][j].gameObject.SetActive( false );
				}
			}
		}
		//Max level reached
		else
		{
			BarsFill[index].fillAmount = 1.0f;	
			BarBGs[index].spriteName = "PlayerStat_Bar_Maximum";
		}
	}
	
	//This func finds the level corresponding to 'stat'
	public int FindLevel(int stat)
	{
		int total = StatsTable.Length;
		int level = 0;
		
		//What level player is on right now
		for( ; level < total; level++)
		{
			// The loop stops at the first threshold above stat, so the level is the count of
			// thresholds at or below it: 1 gives 0, 2 gives 1, and 120 or more gives 20.
			if( StatsTable[level] > stat )
			{
				break;
			}
		}
		
		return level;
	}
	
	//What stat counted from previous level is need to reach next level. (When currlv is at max, stat required returns -1)
	//LVL:  0  1  2   3   4   5... 	
	//TAB: [2, 4, 7, 10, 14, 19...]
	private int GetRequiredStat( int currLv )
	{
		//Player is at max stat (will never level up!)
		if(currLv >= StatsTable.Length)
		{
			return -1;
		}
		
		int required = StatsTable[currLv];
		if(currLv != 0)
		{
			required -= StatsTable[currLv-1];
		}
		
		return required;
	}
	
	private float GetLeftOver( float stat, int lv )
	{
		// Progress into the level is stat minus the previous threshold; level 0 has no threshold
		// to subtract.
		float left = stat;
		if( lv != 0)
			left -= StatsTable[lv-1];
		
		return left;
	}
}
