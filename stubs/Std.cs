// Stand-ins for the MSVC standard library instantiations (namespace std) that Module1 names.
// std.wstring has the 24-byte MSVC layout that Module1's WstringFind reads: the text
// inline at +0 while the capacity at +20 is below 8, else a pointer to it at +0; the length at +16.
// The others are containers, nodes and iterators that only Module1's helpers touch, by offset.
using System;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public unsafe struct wstring
    {
        [FieldOffset(0)] IntPtr heap_;
        [FieldOffset(16)] int size_;
        [FieldOffset(20)] int capacity_;

        public void Assign(string text)
        {
            // This stub always frees any heap buffer and allocates one of exactly the text's
            // length, whereas MSVC's assign reuses a buffer that is large enough and rounds
            // capacity up.
            if (capacity_ >= 8)
                Marshal.FreeHGlobal(heap_);
            fixed (wstring* self = &this)
            {
                char* buffer = (char*)self;
                capacity_ = 7;
                if (text.Length >= 8)
                {
                    buffer = (char*)Marshal.AllocHGlobal((text.Length + 1) * 2);
                    heap_ = (IntPtr)buffer;
                    capacity_ = text.Length;
                }
                for (int i = 0; i < text.Length; i++)
                    buffer[i] = text[i];
                buffer[text.Length] = '\0';
                size_ = text.Length;
            }
        }

        public override string ToString()
        {
            fixed (wstring* self = &this)
                return new string(capacity_ >= 8 ? (char*)heap_ : (char*)self, 0, size_);
        }
    }

    public struct ap { }
    public struct av { }
    public struct bb { }
    public struct bc { }
    public struct bf { }
    public struct bh { }
    public struct bk { }
    public struct bl { }
    public struct bm { }
    public struct bp { }
    public struct bq { }
    public struct bt { }
    public struct bu { }
    public struct bv { }
    public struct bw { public struct _Bxty { } }
    public struct bx { public struct _Bxty { } }
    public struct ca { }
    public struct cc { }
    public struct gi { }
    public struct gm { }
    public struct gn { }
    public struct gs { }
    public struct gu { }
    public struct map { }
    public struct gy { }
    public struct hi { }
    public struct hk { }
    public struct vector { }
    public struct tree { }
    public struct tree_node { }
    public struct set { }
}
