using UnityEngine;

/// <summary>
/// 登録するコンポーネントのインターフェース。
/// </summary>
public interface IRegisteredComponent {
	
	/// <summary>
	/// 登録するコンポーネントの基底クラスの型を返す。
	/// </summary>
	/// <returns>The registered component base class type.</returns>
	System.Type GetRegisteredComponentBaseClassType();
}
