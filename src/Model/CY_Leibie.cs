/*
 * Category row; ID is the key, and a null or empty SmallCode marks a big category.
 */
using System;
namespace EVBEVO.Model
{
	/// <summary>
	/// 菜品类别：SmallCode为空的是大类，否则是BigCode下的小类
	/// </summary>
	[Serializable]
	public class CY_Leibie
	{
		public int ID { get; set; }
		public string BigCode { get; set; }
		public string SmallCode { get; set; }
		public string Name { get; set; }
	}
}
