using System;
using UnityEngine;

/// <summary>
/// Asset holding the prefab arrays for each block kind and the IDs of blocks that rotate.
/// </summary>
public class BlockStorage : ScriptableObject {

	[Serializable]
	public class BlockType
	{
		[SerializeField]
		private GameObject[] block;

		/// <summary>
		/// Blockプロパティ
		/// </summary>
		/// <value>The block.</value>
		public GameObject[] Block
		{
			get
			{
				return this.block;
			}
		}
	}

	/// <summary>
	/// Block IDs listed here are the ones treated as rotating.
	/// </summary>
	[SerializeField]
	private int[] 回転するブロックID;

	/// <summary>
	/// RotationBlockIDプロパティ
	/// </summary>
	/// <value>The rotation block I.</value>
	public int[] RotationBlockID
	{
		get
		{
			return this.回転するブロックID;
		}
	}

	#region データ
	public BlockType[] ブロックの種類;
	#endregion
}
