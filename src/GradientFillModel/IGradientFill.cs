namespace GradientFillModel
{
	/// <summary>
	/// Angle is set-only, so the current angle cannot be read back from here.
	/// </summary>
	internal interface IGradientFill
	{
		float Angle
		{
			set;
		}

		ifJqeMPWcQeSDtiYHIW.ZYa0vVPetQFqVMSRyWa GradientStops { get; }

		void SetOrigin(hHBLQrPXiCkM97cFDR5.qXT40mPOXRwG8qjKuH0 p0);

		void SetColorPosition(pTwxNsPihJ8itwQdL2r.wck5H1PyQWLZLXEIgsk p0);
	}
}
