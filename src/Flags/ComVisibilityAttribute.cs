/*
 * Declares an attribute that carries three flags: enabled, locked and visible. Each flag is read
 * and written through a get/set method pair marked SpecialName. The attribute may be applied many
 * times to most kinds of target, but it is not inherited.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Flags
{
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
	[ComVisible(true)]
	internal sealed class ComVisibilityAttribute : Attribute
	{
		private bool enabled;

		private bool locked;

		private bool visible;

		[SpecialName]
		public bool GetEnabledFlag()
		{
			return enabled;
		}

		[SpecialName]
		public void SetEnabledFlag(bool a)
		{
			enabled = a;
		}

		[SpecialName]
		public bool GetLockedFlag()
		{
			return locked;
		}

		[SpecialName]
		public void SetLockedFlag(bool a)
		{
			locked = a;
		}

		[SpecialName]
		public bool GetVisibleFlag()
		{
			return visible;
		}

		[SpecialName]
		public void SetVisibleFlag(bool a)
		{
			visible = a;
		}

		public ComVisibilityAttribute()
		{
			// The bootstrap initializer runs each time an instance is built, including when
			// reflection reads the attribute. All three flags then start as true.
			Runtime3.Bootstrap.Initialize();
			enabled = true;
			locked = true;
			visible = true;
		}
	}
}
