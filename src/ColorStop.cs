using System.Drawing;

/// <summary>
/// One colour stop of a gradient: its colour and its position as a percentage.
/// </summary>
internal class ColorStop
{
	private Color color;

	private float position;

	internal Color GCqN5y0DM()
	{
		return color;
	}

	internal void D0ZZgGOkn(Color value)
	{
		color = value;
	}

	internal float oKdpnQj6d()
	{
		return position;
	}

	internal void cRX8axjkA(float value)
	{
		position = value;
	}

	internal Color arq() => GCqN5y0DM();

	internal void E1lZEIVSc(Color value) => D0ZZgGOkn(value);

	internal float WcFrBPw4j() => oKdpnQj6d();

	internal void oUZ8CgvZ2(float value) => cRX8axjkA(value);
}
