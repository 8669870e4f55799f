using System.Drawing;

/// <summary>
/// One colour stop of a gradient: its colour and its position as a percentage.
/// </summary>
internal class ColorStop
{
	private Color color;

	private float position;

	internal Color GetColor()
	{
		return color;
	}

	internal void SetColor(Color value)
	{
		color = value;
	}

	internal float GetPosition()
	{
		return position;
	}

	internal void SetPosition(float value)
	{
		position = value;
	}

	internal Color StopColor() => GetColor();

	internal void SetStopColor(Color value) => SetColor(value);

	internal float StopPosition() => GetPosition();

	internal void SetStopPosition(float value) => SetPosition(value);
}
