/*
 * Value node with a raw value, a name, enabled, visible and locked flags as get/set method pairs,
 * its labels as a DataPointList, and a parent IAxisValue.
 */
using DataPointLabelLists;

namespace Options
{
	internal interface IAxisValue
	{
		object GetValue();

		bool IsEnabled();

		void SetEnabled(bool value);

		string GetName();

		void SetName(string value);

		bool IsVisible();

		void SetVisible(bool value);

		bool IsLocked();

		void SetLocked(bool value);

		DataPointList GetLabels();

		IAxisValue GetParent();
	}
}
