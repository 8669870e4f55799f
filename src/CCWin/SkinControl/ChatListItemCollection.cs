using System;
using System.Collections;
using System.Collections.Generic;

namespace CCWin.SkinControl
{
    public class ChatListItemCollection:IList
    {
        public int Count { get { return mCount; } }

        # region constructors
        public ChatListItemCollection(ChatListBox owner)
        {
        this.owner = owner;
        }
        # endregion

        # region methods
        private void AssureCapacity(int n)
        {
        if(list==null)
        {
        list=new ChatListItem[Math.Max(n, 4)];
        }
        else if(mCount + n > list.Length)
        {
        ChatListItem[] temp=new ChatListItem[Math.Max(mCount + n, list.Length*2)];
        list.CopyTo(temp, 0);
        list=temp;
        }
        }
        public int IndexOf(ChatListItem item)
        {
        if (list == null) return -1;
        return Array.IndexOf(list, item, 0, mCount);
        }
        public void Add(ChatListItem item)
        {
        if (item==null) throw new ArgumentNullException(strings[0]);
        AssureCapacity(1);
        if (-1 != IndexOf(item)) return;
        item.OwnerChatListBox = owner;
        list[mCount++]=item;
        owner.Invalidate();
        }
        public void AddRange(ChatListItem[] items)
        {
        if(items==null) throw new ArgumentNullException(strings[1]);
        AssureCapacity(items.Length);
        try
        {

        foreach(ChatListItem item in items)
        {  
        if(item==null) throw new ArgumentNullException(strings[2]);
        if ( -1 == IndexOf(item))
        {
        item.OwnerChatListBox = owner;
        list[mCount++]=item;
        }
        }
        }
        finally
        {
            owner.Invalidate();
        }
        }
        public void Remove(ChatListItem item)
        {
        int index=-1;
        if(-1 !=(index=IndexOf(item)))
        RemoveAt(index);
        }
        public void RemoveAt(int index)
        {
        if(index < 0) throw new IndexOutOfRangeException(strings[3]);
        if(index < mCount)
        mCount--;
        else throw new IndexOutOfRangeException(strings[3]);
        int i=index;
        int imax=mCount;
        while(i < imax)
        {
        list[i]=list[i+1];
        i=i+1;
        }
        owner.Invalidate();
        }
        public void Clear()
        {
        mCount=0;
        list=null;
        owner.Invalidate();
        
        }
        public void Insert(int index, ChatListItem item)
        {
        if(index < 0 || index > mCount) throw new IndexOutOfRangeException(strings[4]);
        if(item==null) throw new ArgumentNullException(strings[5]);
        AssureCapacity(1);
        int i=mCount;
        int imin=index + 1;
        while(i >= imin)
        {
        list[i]=list[i-1];
        i=i-1;
        }
        mCount++;
        list[index]=item;
        item.OwnerChatListBox = owner;
        owner.Invalidate();
        }
        # endregion

        #region	Property

        public bool Contains(ChatListItem item)
        {
        return -1 != IndexOf(item);
        }
        public void CopyTo(Array array, int index)
        {
        if(array==null) throw new ArgumentNullException(strings[6]);
        if (list != null) Array.Copy(list, 0, array, index, mCount);
        }
        public ChatListItem this[int index]
        {
        get
        {
        if(index < 0 || index >= mCount) throw new IndexOutOfRangeException(strings[7]);
        return list[index];
        }
        set
        {
        if(index < 0) 
        throw new IndexOutOfRangeException(strings[8]);
        if (index < mCount)
        {
        list[index]=value;
        }
        else throw new IndexOutOfRangeException(strings[8]);
        }
        }
        int IList.Add(Object value)
        {
        if(!(value is ChatListItem)) throw new ArgumentException(strings[9]);
        Add((ChatListItem)value);
        return IndexOf((ChatListItem)value);
        }

        void IList.Clear()
        {
        Clear();
        }

        bool IList.Contains(Object value)
        {
        if(!(value is ChatListItem)) throw new ArgumentException(strings[10]);
        return Contains((ChatListItem)value);
        }

        int IList.IndexOf(Object value)
        {
        if(!(value is ChatListItem)) throw new ArgumentException(strings[11]);
        return IndexOf((ChatListItem)value);
        }
        void IList.Insert(int index, Object value)
        {
        if(!(value is ChatListItem)) throw new ArgumentException(strings[12]);
        Insert(index, (ChatListItem)value);
        }
        bool IList.IsFixedSize
        {
        get { return(false);}
        }

        bool IList.IsReadOnly
        {
        get { return(false);}
        }

        void IList.Remove(Object value)
        {
        if(!(value is ChatListItem)) throw new ArgumentException(strings[13]);
        Remove((ChatListItem)value);
        }

        void IList.RemoveAt(int index)
        {
        RemoveAt(index);
        }

        object IList.this[int index]
        {
        get {return(this[index]);}
        set
        {
        if(!(value is ChatListItem)) throw new ArgumentException(strings[14]);
        this[index]=(ChatListItem )value;
        }
        }

        void ICollection.CopyTo(Array array, int index)
        {
        CopyTo(array, index);
        }

        int ICollection.Count
        {
        get {return(mCount);}
        }

        bool ICollection.IsSynchronized
        {
        get {return(true);}
        }

        object ICollection.SyncRoot
        {
        get {return(this);}
        }

        #endregion

        #region Fields
        private int mCount;
        private ChatListItem[] list;
        private ChatListBox owner;
        private static readonly string[] strings = new string[]
        {
            Resources3.StringTable.LCBj6oOHs(6620),
            Resources3.StringTable.LCBj6oOHs(6662),
            Resources3.StringTable.LCBj6oOHs(6706),
            Resources3.StringTable.LCBj6oOHs(6748),
            Resources3.StringTable.LCBj6oOHs(6834),
            Resources3.StringTable.LCBj6oOHs(6920),
            Resources3.StringTable.LCBj6oOHs(6962),
            Resources3.StringTable.LCBj6oOHs(7006),
            Resources3.StringTable.LCBj6oOHs(7092),
            Resources3.StringTable.LCBj6oOHs(7178),
            Resources3.StringTable.LCBj6oOHs(7246),
            Resources3.StringTable.LCBj6oOHs(7314),
            Resources3.StringTable.LCBj6oOHs(7382),
            Resources3.StringTable.LCBj6oOHs(7450),
            Resources3.StringTable.LCBj6oOHs(7518)
        };
        #endregion

        /// <summary>
        /// Gets a <see cref="T:System.Collections.IEnumerator"></see> object to enumerate the items of this <see cref="ChatListItemCollection"></see> instance
        /// </summary>
        /// <returns>a <see cref="T:System.Collections.IEnumerator"></see> object</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
        int count = mCount;
        for(int i=0; i < count; i++)
        {
        yield return list[i];
        }
        }
    }
}
