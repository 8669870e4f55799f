using System;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Resources3;

namespace CCWin.SkinClass
{
    /// <summary>
    /// 图标操作类
    /// </summary>
    public class DesktopIcon
    {
        private int itemMask;

        //API函数声明
        [DllImport("user32.DLL", EntryPoint = "SendMessage")]
        private static extern int SendMessage(
            IntPtr hWnd,        // handle to destination window 
            UInt32 Msg,         // message 
            int wParam,         // first message parameter 
            int lParam          // second message parameter 
        );

        [DllImport("user32.DLL", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(
            string lpClassName,   //类名   
            string lpWindowName   //窗体名
            );

        [DllImport("user32.DLL", EntryPoint = "FindWindowEx")]
        private static extern IntPtr FindWindowEx(
            IntPtr hWnd1,           //父窗口的句柄，若为0则以桌面窗口为父窗口，查找桌面窗口的所有子窗口
            IntPtr hWnd2,           //子窗口的句柄   从它的下一个窗口继续查找。 如果该参数为空，查找从 hwndParent的窗口的第一个子窗口开始查找
            string lpClassName,      //子窗口的类名   如果该参数为空，则对类名不作考虑。
            string lpWindowName      //子窗口的名称  如果该参数为空，则对窗口名称不作考虑。
            );

        [DllImport("user32.DLL", EntryPoint = "GetWindowThreadProcessId")]
        private static extern UInt32 GetWindowThreadProcessId(
            IntPtr hWnd,
            out UInt32 lpdwProcessId
            );

        [DllImport("kernel32.dll", EntryPoint = "OpenProcess")]
        private static extern IntPtr OpenProcess(UInt32 dwDesiredAccess, bool blnheritHandle, UInt32 dwProcId);

        //在指定的进程中分配内存
        [DllImport("kernel32.dll", EntryPoint = "VirtualAllocEx")]
        private static extern IntPtr VirtualAllocEx(
            IntPtr hWnd,
            IntPtr lpBaseAddress,
            uint dwSize,
            uint flAllocationType,
            uint flProtect);

        //释放指定进程中的内存空间
        [DllImport("kernel32.dll", EntryPoint = "VirtualFreeEx")]
        private static extern bool VirtualFreeEx(
            IntPtr hWnd,
            IntPtr lpAddress,
            uint dwSize,
            uint flFreeType);

        //关闭句柄
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        private static extern bool CloseHandle(IntPtr hProcess);

        //对指定进程的内存进行内存写入操作
        [DllImport("kernel32.dll", EntryPoint = "WriteProcessMemory")]
        private static extern bool WriteProcessMemory(
            IntPtr hProcess,
            IntPtr lpAddress,
            IntPtr lpBuffer,
            int nSize,
            out uint lpNumberOfBytes
            );

        //对指定的进程进行内存读操作
        [DllImport("kernel32.dll", EntryPoint = "ReadProcessMemory")]		//kernel32.dll
        private static extern bool ReadProcessMemory(
            IntPtr hProcess,									//被读取内存的进程的句柄
            IntPtr lpBaseAddress,							//要读的内存地址
            IntPtr lpBuffer,								//写入地址
            int nSize,										//要写入的字节數
            ref uint lpNumberOfBytesWritten				//实际写入的字节數
            );


        /// <summary>
        /// 内部结构，用于获取ListView中项目的名字
        /// </summary>
        private struct RemoteListItem
        {
            public int Mask;
            public int ItemIndex;
            public int SubItemIndex;
            public IntPtr TextBuffer;
            public int TextMaxLength;
        }

        /// <summary>
        /// 获取图标个数
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int GetIcoNum(IntPtr hWndListView)
        {
            return SendMessage(hWndListView, (uint)0x1000 + 4, 0, 0);
        }

        /// <summary>
        /// 获取图标位置到指定进程的内存中
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool GetIcoPosition(IntPtr hWndListView, int index, IntPtr buffer)
        {
            return SendMessage(hWndListView, (uint)0x1000 + 16, index, buffer.ToInt32()) != 0;
        }

        /// <summary>
        /// 获取系统版本
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetSysVer()
        {
            return Environment.OSVersion.Version.ToString();
        }

        /// <summary>
        /// 获取图标名
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string[] GetIcoName()
        {
            //通过窗体类名和标题得到窗体句柄
            IntPtr hWndListView = FindWindow("Progman", null);

            hWndListView = FindWindowEx(hWndListView, IntPtr.Zero, StringTable.LCBj6oOHs(3848), null);

            //在桌面窗口内获取ListView控件句柄
            hWndListView = FindWindowEx(hWndListView, IntPtr.Zero, StringTable.LCBj6oOHs(3884), null);

            //返回的ListView的句柄
            int _IcoNum = GetIcoNum(hWndListView);

            uint pId;
            GetWindowThreadProcessId(hWndListView, out pId);

            IntPtr hProcess = OpenProcess(0x38, false, pId);
            IntPtr newBuff = VirtualAllocEx(hProcess, IntPtr.Zero, 4096, 0x1000 | 0x2000, 0x04);

            string[] _IcoName = new string[_IcoNum];
            try
            {
                for (int i = 0; i < _IcoNum; i++)
                {
                    byte[] itemText = new byte[256];
                    RemoteListItem lvItem = new RemoteListItem();
                    lvItem.Mask = itemMask;
                    lvItem.ItemIndex = i;
                    lvItem.SubItemIndex = 0;
                    lvItem.TextMaxLength = itemText.Length;
                    lvItem.TextBuffer = (IntPtr)((int)newBuff + Marshal.SizeOf(typeof(RemoteListItem)));

                    //请求写入内存
                    uint byteWritten = 0;
                    WriteProcessMemory(hProcess, newBuff, Marshal.UnsafeAddrOfPinnedArrayElement(new RemoteListItem[1] { lvItem }, 0), Marshal.SizeOf(typeof(RemoteListItem)), out byteWritten);

                    //发送获取名字的信息
                    SendMessage(hWndListView, (uint)0x1000 + 75, i, newBuff.ToInt32());

                    //请求读取内存
                    ReadProcessMemory(hProcess, (IntPtr)((int)newBuff + Marshal.SizeOf(typeof(RemoteListItem))), (IntPtr)Marshal.UnsafeAddrOfPinnedArrayElement(itemText, 0), itemText.Length, ref byteWritten);

                    //获取文字
                    _IcoName[i] = System.Text.Encoding.Unicode.GetString(itemText, 0, (int)byteWritten).TrimEnd(new char[] { '\0' });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                VirtualFreeEx(hProcess, newBuff, 0, 0x8000);
                CloseHandle(hProcess);
            }
            return _IcoName;
        }

        /// <summary>
        /// 获取图标位置
        /// </summary>
        /// <param name="icoName"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point GetIcoPoint(string icoName)
        {
            //通过窗体类名和标题得到窗体句柄
            IntPtr hWndListView = FindWindow("Progman", null);

            //通过窗体类名和标题得到窗体句柄
            hWndListView = FindWindowEx(hWndListView, IntPtr.Zero, StringTable.LCBj6oOHs(3932), null);
            hWndListView = FindWindowEx(hWndListView, IntPtr.Zero, StringTable.LCBj6oOHs(3968), null);

            //返回的ListView的句柄
            int _IcoNum = GetIcoNum(hWndListView);

            uint pId;
            GetWindowThreadProcessId(hWndListView, out pId);

            IntPtr hProcess = OpenProcess(0x38, false, pId);
            IntPtr newBuff = VirtualAllocEx(hProcess, IntPtr.Zero, 4096, 0x1000 | 0x2000, 0x04);

            Point[] _IcoPoint = new Point[1];
            try
            {
                for (int i = 0; i < _IcoNum; i++)
                {
                    byte[] itemText = new byte[256];
                    RemoteListItem lvItem = new RemoteListItem();
                    lvItem.Mask = itemMask;
                    lvItem.ItemIndex = i;
                    lvItem.SubItemIndex = 0;
                    lvItem.TextMaxLength = itemText.Length;
                    lvItem.TextBuffer = (IntPtr)((int)newBuff + Marshal.SizeOf(typeof(RemoteListItem)));

                    //请求写入内存
                    uint byteWritten = 0;
                    WriteProcessMemory(hProcess, newBuff, Marshal.UnsafeAddrOfPinnedArrayElement(new RemoteListItem[1] { lvItem }, 0), Marshal.SizeOf(typeof(RemoteListItem)), out byteWritten);

                    //发送获取名字的消息
                    SendMessage(hWndListView, (uint)0x1000 + 75, i, newBuff.ToInt32());

                    //请求读取内存
                    ReadProcessMemory(hProcess, (IntPtr)((int)newBuff + Marshal.SizeOf(typeof(RemoteListItem))), (IntPtr)Marshal.UnsafeAddrOfPinnedArrayElement(itemText, 0), itemText.Length, ref byteWritten);

                    //获取文字
                    string itemString = System.Text.Encoding.Unicode.GetString(itemText, 0, (int)byteWritten).TrimEnd(new char[] { '\0' });

                    //如果文字相符，获取位置
                    if (itemString == icoName)
                    {
                        GetIcoPosition(hWndListView, i, newBuff);
                        ReadProcessMemory(hProcess, newBuff, (IntPtr)Marshal.UnsafeAddrOfPinnedArrayElement(_IcoPoint, 0), Marshal.SizeOf(typeof(Point)), ref byteWritten);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                VirtualFreeEx(hProcess, newBuff, 0, 0x8000);
                CloseHandle(hProcess);
            }
            return _IcoPoint[0];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DesktopIcon()
        {
            itemMask = 1;
        }
    }
}
