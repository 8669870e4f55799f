using DataPointLabelLists;

namespace Options
{
	/// <summary>
	/// Each value can reach its parent and its own label list, so the values form a tree that code
	/// can walk in either direction.
	/// </summary>
	internal interface IAxisValue
	{
		object GetValue();

		bool IsEnabled();

		void SetEnabled(bool p0);

		string GetName();

		void SetName(string p0);

		bool IsVisible();

		void SetVisible(bool p0);

		bool IsLocked();

		void SetLocked(bool p0);

		DataPointList GetLabels();

		/// <summary>
		/// The root of the tree has no parent to return.
		/// </summary>
		IAxisValue GetParent();

		// The same members under the names of the copies that number them.
		object imethod_0();

		bool imethod_1();

		void imethod_2(bool p0);

		string imethod_3();

		void imethod_4(string p0);

		bool imethod_5();

		void imethod_6(bool p0);

		bool imethod_7();

		void imethod_8(bool p0);

		DataPointList imethod_9();

		IAxisValue imethod_10();
	}
}
