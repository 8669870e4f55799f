using System;
using System.Security.Permissions;
using CCWin.Win32;
using Resources3;
namespace CCWin.SkinClass
{
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public partial class ImageDc : IDisposable
	{
        int newHeight;
        int newWidth;
        IntPtr hDCCurrent;
        IntPtr newHBitmap;
        IntPtr oldHBitmap;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImageDc(int width, int height, IntPtr hBmp)
		{
            hDCCurrent = IntPtr.Zero;
            newHBitmap = IntPtr.Zero;
            oldHBitmap = IntPtr.Zero;
            InitializeInstance(this);
            InitParams(width, height, hBmp);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImageDc(int width, int height)
		{
            hDCCurrent = IntPtr.Zero;
            newHBitmap = IntPtr.Zero;
            oldHBitmap = IntPtr.Zero;
            InitializeInstance(this);
            InitParams(width, height, IntPtr.Zero);
        }

		public IntPtr Hdc
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return hDCCurrent;
			}
		}

		public IntPtr HBmp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return newHBitmap;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InitParams(int a, int b, IntPtr c)
		{
			//转换位图
            IntPtr hScreen = default(IntPtr);
            hScreen = IntPtr.Zero;
            hScreen = NativeMethods.CreateDCA(StringTable.LCBj6oOHs(3998), "", "", 0);
            hDCCurrent = NativeMethods.CreateCompatibleDC(hScreen);
            if (HandlesDiffer(c, IntPtr.Zero))
            {
                newHBitmap = c;
            }
            else
            {
                newHBitmap = NativeMethods.CreateCompatibleBitmap(hScreen, a, b);
            }
            oldHBitmap = NativeMethods.SelectObject(hDCCurrent, newHBitmap);
            if (HandlesEqual(oldHBitmap, IntPtr.Zero))
            {
                ReleaseHandles();
            }
            else
            {
                newWidth = a;
                newHeight = b;
            }
            NativeMethods.DeleteDC(hScreen);
            hScreen = IntPtr.Zero;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ReleaseHandles()
        {
            if (HandlesDiffer(oldHBitmap, IntPtr.Zero))
            {
                NativeMethods.SelectObject(hDCCurrent, oldHBitmap);
                oldHBitmap = IntPtr.Zero;
            }
            if (HandlesDiffer(newHBitmap, IntPtr.Zero))
            {
                NativeMethods.DeleteObject(newHBitmap);
                newHBitmap = IntPtr.Zero;
            }
            if (HandlesDiffer(hDCCurrent, IntPtr.Zero))
            {
                NativeMethods.DeleteDC(hDCCurrent);
                hDCCurrent = IntPtr.Zero;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            ReleaseHandles();
        }

        // 实例的启动钩子：此类没有别的要设置，什么也不做
        static void InitializeInstance(ImageDc instance) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HandlesDiffer(IntPtr a, IntPtr b)
        {
            return a != b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HandlesEqual(IntPtr a, IntPtr b)
        {
            return a == b;
        }
	}
    }
