/*
 * Holds shared game state as a plain singleton. Instance creates the object on first access and
 * returns that same object afterwards, and the private constructor blocks other copies, so the
 * values outlive scene loads.
 */
using UnityEngine;

public class GameManager
{
	private static GameManager instance;

	public bool check;
	public bool b_isRateCall;
	public int chef_num;
	public bool barcheck;
	public bool brvalue1;
	public int saladObj;
	public int i_isObj;
	public int meatObjct;
	public int S_Objct;
	public int topng_indexCount;
	public int chose_Refresh;
	public int fries_num;
	public bool glasbol;
	public bool friesbol;
	public bool bolcheck;
	/// <summary>
	/// glas_num starts at 3; every other field starts at false or 0.
	/// </summary>
	public int glas_num = 3;
	public int eatCount;
	public bool drinkbol;
	public int burgr_num;


	private GameManager ()
	{
	}

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameManager ();
			}
			return instance;
		}
	}
}
