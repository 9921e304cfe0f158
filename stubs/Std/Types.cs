// Stand-in of the C++ standard library's map/tree internals that Module1 uses: the types.
using Autodesk.ASD.Root;

namespace std
{
    // The six maps. Each tree owns a head node: its left / parent / right links hold the leftmost
    // node, the root and the rightmost node, and its isnil flag is set. The head is also end().
    // An iterator holds its container (the debug-iterator link) and its node; iterator wraps
    // const_iterator, so both share one layout.
    public unsafe struct ix
    {
        public kb._Node* Head;
        public ulong Size;

        public struct const_iterator
        {
            public ix* Cont;
            public kb._Node* Ptr;
        }

        public struct iterator
        {
            public const_iterator Base;
        }
    }

    public unsafe struct iy
    {
        public kd._Node* Head;
        public ulong Size;

        public struct const_iterator
        {
            public iy* Cont;
            public kd._Node* Ptr;
        }

        public struct iterator
        {
            public const_iterator Base;
        }
    }

    public unsafe struct iz
    {
        public kf._Node* Head;
        public ulong Size;

        public struct const_iterator
        {
            public iz* Cont;
            public kf._Node* Ptr;
        }

        public struct iterator
        {
            public const_iterator Base;
        }
    }

    public unsafe struct ja
    {
        public kh._Node* Head;
        public ulong Size;

        public struct const_iterator
        {
            public ja* Cont;
            public kh._Node* Ptr;
        }

        public struct iterator
        {
            public const_iterator Base;
        }
    }

    public unsafe struct jb
    {
        public kj._Node* Head;
        public ulong Size;

        public struct const_iterator
        {
            public jb* Cont;
            public kj._Node* Ptr;
        }

        public struct iterator
        {
            public const_iterator Base;
        }
    }

    public unsafe struct jc
    {
        public kl._Node* Head;
        public ulong Size;

        public struct const_iterator
        {
            public jc* Cont;
            public kl._Node* Ptr;
        }

        public struct iterator
        {
            public const_iterator Base;
        }
    }

    // Tree nodes: the three links first, then the value (key, mapped), then colour and isnil.
    public unsafe struct kb
    {
        public struct _Node
        {
            public _Node* Left, Parent, Right;
            public jh Value;
            public sbyte Color, Isnil;
        }
    }

    public unsafe struct kd
    {
        public struct _Node
        {
            public _Node* Left, Parent, Right;
            public jj Value;
            public sbyte Color, Isnil;
        }
    }

    public unsafe struct kf
    {
        public struct _Node
        {
            public _Node* Left, Parent, Right;
            public jl Value;
            public sbyte Color, Isnil;
        }
    }

    public unsafe struct kh
    {
        public struct _Node
        {
            public _Node* Left, Parent, Right;
            public jn Value;
            public sbyte Color, Isnil;
        }
    }

    public unsafe struct kj
    {
        public struct _Node
        {
            public _Node* Left, Parent, Right;
            public jp Value;
            public sbyte Color, Isnil;
        }
    }

    public unsafe struct kl
    {
        public struct _Node
        {
            public _Node* Left, Parent, Right;
            public jr Value;
            public sbyte Color, Isnil;
        }
    }

    // Node values: the key (the leading int the Less* functions compare) and the mapped id.
    public struct jh
    {
        public eRBCT_OBJ Key;
        public int Mapped;
    }

    public struct jj
    {
        public int Key, Mapped;
    }

    public struct jl
    {
        public RbctAttribute Key;
        public int Mapped;
    }

    public struct jn
    {
        public int Key, Mapped;
    }

    public struct jp
    {
        public RbctParameter Key;
        public int Mapped;
    }

    public struct jr
    {
        public int Key, Mapped;
    }

    // The iterator base every iterator starts with: its link to the container.
    public unsafe struct _Iterator_base_aux
    {
        public void* Cont;
    }

    // Comparators, allocators, teardown and iterator-release views: used only through pointers.
    public struct fn { }
    public struct jd { }
    public struct je { }
    public struct jf { }
    public struct kc { }
    public struct ke { }
    public struct kg { }
    public struct ki { }
    public struct kk { }
    public struct km { }
    public struct kn { }
    public struct ko { }
    public struct kp { }
    public struct kq { }
    public struct kr { }
    public struct ks { }
    public struct kt { }
    public struct ku { }
    public struct kv { }
    public struct kw { }
    public struct kx { }
    public struct ky { }
    public struct lg { }
    public struct lo { }
    public struct lx { }
    public struct mf { }
    public struct mn { }
    public struct mv { }
    public struct mw { }
    public struct mx { }
    public struct my { }
    public struct mz { }
    public struct na { }
    public struct nb { }
    public struct nc { }
    public struct nd { }
    public struct ne { }
    public struct nf { }
    public struct ng { }
    public struct nh { }
    public struct ni { }
    public struct nj { }
    public struct nk { }
    public struct nl { }
    public struct nm { }
    public struct nn { }
    public struct no { }
    public struct np { }
    public struct nq { }
    public struct nr { }
    public struct ns { }
    public struct nt { }
}

// Allocator and handle views of Module1, global and used only through pointers.
public struct NativeIteratorBase { }
public struct NativeAllocatorBase { }
public struct NativeHandleA { }
public struct NativeHandleB { }
public struct NativeHandleC { }
public struct NativeHandleD { }
