/*
 * Stores up to 32 on/off flags as the bits of one uint, indexed by the integer value of T,
 * typically an enum. The constructor is given a maximum marker value. The whole-set methods use it
 * to find the enum type and treat the values before it as flags.
 */
using System;
using UnityEngine;

public class Flag<T> where T : IConvertible  
{
		// フラグ保存用変数
	private uint flag;

	// フラグの最大値を渡してもらう
	T flag_max;
	public Flag(T arg_flag_max)
	{
		this.flag_max = arg_flag_max;
	}

	private uint BASE_FLAG = 1;

	/// <summary>
	/// Returns true, meaning reject, for values outside 0..31, the bit positions a uint has.
	/// </summary>
	private bool ErrorCheck(T num)
	{
		int FLAG_MAX = 32;
		if(num.ToInt32(null) >= FLAG_MAX) {
			return true;
		}
		else if(num.ToInt32(null) < 0) {
			return true;
		}
		return false;
	}

	public void OnFlag(T num)
	{
		if(!ErrorCheck(num)){
		  // For example, value 3 sets bit 1 << 3 = 8; the 0x1F mask keeps the shift within 0..31.
		  flag |= BASE_FLAG << (num.ToInt32(null) & 0x1F);
		}
		else
			Debug.LogWarning("Not able to turn ON the " + num);
	}

	public void OffFlag(T num)
	{
		if(!ErrorCheck(num)){
			flag &= ~(BASE_FLAG << (num.ToInt32(null) & 0x1F));
		}
		else
			Debug.LogWarning("Not able to turn OFF the " + num);
	}
	
	public void SetFlag(T num, bool arg_flag)
	{
		if(arg_flag){
			if(!ErrorCheck(num)){
				flag |= BASE_FLAG << (num.ToInt32(null) & 0x1F);
			}
		}
		else{
			if(!ErrorCheck(num)){
				flag &= ~(BASE_FLAG << (num.ToInt32(null) & 0x1F));
			}
		}
	}

	public void SetFlag(bool arg_flag)
	{
		string[] enum_array = Enum.GetNames(flag_max.GetType());
		Array value_array = Enum.GetValues(flag_max.GetType());

		// Enum.GetValues and GetNames list entries in value order. Length - 1 skips the last,
		// taken to be the maximum marker.
		for (int i = 0; i < enum_array.Length - 1; i++) {
			SetFlag((T)value_array.GetValue(i), arg_flag);
		}
	}

	public bool GetFlag(T num)
	{	
		// An out-of-range value reads as false.
		if ( ( (flag & (BASE_FLAG << num.ToInt32(null))  ) != 0 ) && !ErrorCheck(num)){
			return true;
		}
		else{
			return false;
		}
	}

	public bool[] GetFlags()
	{
		// The array length is the max marker's value: one slot for each flag below it.
		bool[] flags = new bool[flag_max.ToInt32(null)];
		Array value_array = Enum.GetValues(flag_max.GetType());

		for (int i = 0; i < flags.Length; i++) {
				flags[i] = GetFlag((T)value_array.GetValue(i));
		}

		return flags;
	}

	public void ShowFlag( T num)
	{
		Debug.Log(num.GetType().Name + "." + num.ToString() + ": " + GetFlag(num));
	}

	public void ShowAllFlag()
	{
		string[] enum_array = Enum.GetNames(flag_max.GetType());
		Array value_array = Enum.GetValues(flag_max.GetType());

		for (int i = 0; i < enum_array.Length - 1; i++) {
			Debug.Log(flag_max.GetType().Name + "." + enum_array[i] + ": " + GetFlag((T)value_array.GetValue(i)));
		}
	}


}
