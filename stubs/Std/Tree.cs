// Stand-in of the C++ standard library's map/tree internals that Module1 uses: the tree helpers.
using System;
using System.Runtime.InteropServices;
using Autodesk.ASD.Root;

namespace std
{
    /// <summary>
    /// The tree helpers Module1.Tree.cs calls unqualified (imported there with <c>using static</c>).
    /// All six node, tree and iterator families share one layout, so the walks are written once
    /// on the int-keyed family (iy, kd._Node, iy.const_iterator) and the others cast to it.
    /// </summary>
    public static unsafe class Tree
    {
        // Lower-bound walk from the root; the head (end) when no node has the key.
        private static void* Find(void* tree, void* key)
        {
            kd._Node* head = ((iy*)tree)->Head;
            kd._Node* found = head;
            int k = *(int*)key;
            for (kd._Node* n = head->Parent; n->Isnil == 0; )
            {
                if (n->Value.Key < k)
                {
                    n = n->Right;
                }
                else
                {
                    found = n;
                    n = n->Left;
                }
            }
            return found == head || k < found->Value.Key ? head : found;
        }

        // In-order successor: the leftmost node of the right subtree, else the first parent reached from its left.
        private static void Next(void* iter)
        {
            iy.const_iterator* it = (iy.const_iterator*)iter;
            kd._Node* n = it->Ptr;
            if (n->Right->Isnil == 0)
            {
                n = n->Right;
                while (n->Left->Isnil == 0)
                {
                    n = n->Left;
                }
            }
            else
            {
                kd._Node* p;
                while ((p = n->Parent)->Isnil == 0 && n == p->Right)
                {
                    n = p;
                }
                n = p;
            }
            it->Ptr = n;
        }

        private static void Bind(void* iter, void* node, void* tree)
        {
            ((iy.const_iterator*)iter)->Cont = (iy*)tree;
            ((iy.const_iterator*)iter)->Ptr = (kd._Node*)node;
        }

        private static void* Alloc(ulong count, int size)
        {
            return (void*)Marshal.AllocHGlobal((IntPtr)(long)(count * (ulong)size));
        }

        // Frees every node of the tree and its head, and leaves the tree empty.
        private static void Clear(void* tree)
        {
            iy* t = (iy*)tree;
            FreeNodes(t->Head->Parent);
            delete(t->Head);
            t->Head = null;
            t->Size = 0;
        }

        private static void FreeNodes(kd._Node* n)
        {
            while (n->Isnil == 0)
            {
                FreeNodes(n->Right);
                kd._Node* left = n->Left;
                delete(n);
                n = left;
            }
        }

        // Node value, isnil flag, left link and right link.
        public static jj* czt(kd._Node* p) => &p->Value;
        public static jl* dah(kf._Node* p) => &p->Value;
        public static jn* dav(kh._Node* p) => &p->Value;
        public static jp* dbj(kj._Node* p) => &p->Value;
        public static jr* dbx(kl._Node* p) => &p->Value;
        public static sbyte* cuk(kb._Node* p) => &p->Isnil;
        public static sbyte* cuw(kd._Node* p) => &p->Isnil;
        public static sbyte* cvi(kf._Node* p) => &p->Isnil;
        public static sbyte* cvu(kh._Node* p) => &p->Isnil;
        public static sbyte* cwf(kj._Node* p) => &p->Isnil;
        public static sbyte* cwr(kl._Node* p) => &p->Isnil;
        public static kb._Node** cun(kb._Node* p) => &p->Left;
        public static kd._Node** cuz(kd._Node* p) => &p->Left;
        public static kf._Node** cvl(kf._Node* p) => &p->Left;
        public static kh._Node** cvx(kh._Node* p) => &p->Left;
        public static kj._Node** cwi(kj._Node* p) => &p->Left;
        public static kl._Node** cwu(kl._Node* p) => &p->Left;
        public static kb._Node** CastToNodePtr(kb._Node* p) => &p->Right;

        // The head node, seen as its first field: the left link, which holds the leftmost node (begin).
        public static kd._Node** czx(iy* t) => &t->Head->Left;
        public static kf._Node** dal(iz* t) => &t->Head->Left;
        public static kh._Node** daz(ja* t) => &t->Head->Left;
        public static kj._Node** dbn(jb* t) => &t->Head->Left;
        public static kl._Node** dcb(jc* t) => &t->Head->Left;

        // Find by key: the node, or the head (end) when the key is absent.
        public static kd._Node* czw(iy* t, int* key) => (kd._Node*)Find(t, key);
        public static kf._Node* dak(iz* t, RbctAttribute* key) => (kf._Node*)Find(t, key);
        public static kh._Node* day(ja* t, int* key) => (kh._Node*)Find(t, key);
        public static kj._Node* dbm(jb* t, RbctParameter* key) => (kj._Node*)Find(t, key);
        public static kl._Node* dca(jc* t, int* key) => (kl._Node*)Find(t, key);

        // Iterator construct (node and container), dereference, increment, equality.
        public static void dcj(ix.const_iterator* it, kb._Node* p, ix* t) => Bind(it, p, t);
        public static void dcm(iy.const_iterator* it, kd._Node* p, iy* t) => Bind(it, p, t);
        public static void dcp(iz.const_iterator* it, kf._Node* p, iz* t) => Bind(it, p, t);
        public static void dcs(ja.const_iterator* it, kh._Node* p, ja* t) => Bind(it, p, t);
        public static void dcv(jb.const_iterator* it, kj._Node* p, jb* t) => Bind(it, p, t);
        public static void dcy(jc.const_iterator* it, kl._Node* p, jc* t) => Bind(it, p, t);
        public static jh* dck(ix.const_iterator* it) => &it->Ptr->Value;
        public static jj* dcn(iy.const_iterator* it) => &it->Ptr->Value;
        public static jl* dcq(iz.const_iterator* it) => &it->Ptr->Value;
        public static jn* dct(ja.const_iterator* it) => &it->Ptr->Value;
        public static jp* dcw(jb.const_iterator* it) => &it->Ptr->Value;
        public static jr* dcz(jc.const_iterator* it) => &it->Ptr->Value;
        public static void dfd(ix.const_iterator* it) => Next(it);
        public static void dfe(iy.const_iterator* it) => Next(it);
        public static void dff(iz.const_iterator* it) => Next(it);
        public static void dfg(ja.const_iterator* it) => Next(it);
        public static void dfh(jb.const_iterator* it) => Next(it);
        public static void dfi(jc.const_iterator* it) => Next(it);
        public static void dij(ix.const_iterator* it) => Next(it);
        public static void dik(iy.const_iterator* it) => Next(it);
        public static void dil(iz.const_iterator* it) => Next(it);
        public static void dim(ja.const_iterator* it) => Next(it);
        public static void din(jb.const_iterator* it) => Next(it);
        public static void dio(jc.const_iterator* it) => Next(it);
        public static bool ctg(ix.const_iterator* a, ix.const_iterator* b) => a->Ptr == b->Ptr;
        public static bool ctj(iy.const_iterator* a, iy.const_iterator* b) => a->Ptr == b->Ptr;
        public static bool ctm(iz.const_iterator* a, iz.const_iterator* b) => a->Ptr == b->Ptr;
        public static bool ctp(ja.const_iterator* a, ja.const_iterator* b) => a->Ptr == b->Ptr;
        public static bool cts(jb.const_iterator* a, jb.const_iterator* b) => a->Ptr == b->Ptr;
        public static bool ctv(jc.const_iterator* a, jc.const_iterator* b) => a->Ptr == b->Ptr;

        /// <summary>Drops the iterator's link to its container.</summary>
        public static void ResetIteratorBase(_Iterator_base_aux* it) => it->Cont = null;

        // Allocate count nodes (the hint is unused), free, construct in place.
        public static kb._Node* div(ulong count, void* hint) => (kb._Node*)Alloc(count, sizeof(kb._Node));
        public static kd._Node* dix(ulong count, void* hint) => (kd._Node*)Alloc(count, sizeof(kd._Node));
        public static kf._Node* diz(ulong count, void* hint) => (kf._Node*)Alloc(count, sizeof(kf._Node));
        public static kh._Node* djb(ulong count, void* hint) => (kh._Node*)Alloc(count, sizeof(kh._Node));
        public static kj._Node* djd(ulong count, void* hint) => (kj._Node*)Alloc(count, sizeof(kj._Node));
        public static kl._Node* djf(ulong count, void* hint) => (kl._Node*)Alloc(count, sizeof(kl._Node));
        public static void delete(void* p) => Marshal.FreeHGlobal((IntPtr)p);
        public static void* PlacementNew(ulong size, void* where) => where;

        // The J and L node-pointer construct and the L node destroy (which clears the node).
        public static void dkc(kj._Node** p, kj._Node** v) => *p = *v;
        public static void dke(kl._Node* p) => *p = default;
        public static void dkf(kl._Node** p, kl._Node** v) => *p = *v;

        // Ends of the teardown chains: each view is the tree itself, whose nodes and head are freed.
        public static void czp(lg* t) => Clear(t);
        public static void dad(lo* t) => Clear(t);
        public static void dar(lx* t) => Clear(t);
        public static void dbf(mf* t) => Clear(t);
        public static void dbt(mn* t) => Clear(t);
        public static void dch(mv* t) => Clear(t);
    }
}
