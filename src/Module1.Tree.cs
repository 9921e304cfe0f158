/*
 * Provides pointer-level helpers for six parallel native container families, each following the
 * same pattern. Keys are compared on the leading int of an element, and values are reached by
 * reinterpreting a node's storage. Begin and find iterators are built into a caller-supplied
 * buffer, and iterators can be advanced and compared. Nodes are allocated and released through
 * allocator shims that keep no fields, and leftmost or rightmost walks follow a node link. Most
 * helpers cast self to a related layout and forward to one routine such as czx, dcj or dfd, so
 * those types must share memory layout for the casts to hold. Teardown runs as a cast chain, for
 * example kn to kt to kb to kc and then czp, while iterator release always ends in
 * ResetIteratorBase.
 */
using System.Runtime.CompilerServices;
using Autodesk.ASD.Root;
using static std.Tree;

internal partial class Module1
{
	/// <summary>
	/// Orders two objects by the int in their first four bytes and ignores the rest. For leading
	/// ints 3 and 5 it returns true; for 5 and 5 it returns false in both orders, so equal leading
	/// ints count as equivalent keys. self is not read.
	/// </summary>
	internal static unsafe bool LessObject(std.jd* self, eRBCT_OBJ* _Left, eRBCT_OBJ* _Right)
	{
		return *(int*)_Left < *(int*)_Right;
	}

	/// <summary>
	/// Reaches the stored int in two steps: czt yields the node's value storage, and ValuePointer
	/// reinterprets it. The int must therefore sit at the very start of what czt returns.
	/// </summary>
	internal static unsafe int* NodeValuePointer(std.kd._Node* _Pnode)
	{
		return ValuePointer(czt(_Pnode));
	}

	/// <summary>
	/// Reinterprets the node as a pointer to its first pointer-sized field, so dereferencing the
	/// result reads whatever link is stored at offset zero of the node; FindRightmostD walks along
	/// that link.
	/// </summary>
	internal static unsafe std.kd._Node** NodeHandle(std.kd._Node* _Pnode)
	{
		return (std.kd._Node**)_Pnode;
	}

	/// <summary>
	/// Reads the node pointer held at the location czx returns for the container, then binds an
	/// iterator to it inside the caller's result buffer. The same buffer is returned so the call
	/// can be used inline.
	/// </summary>
	internal static unsafe std.iy.iterator* BeginIterator(std.iy* self, std.iy.iterator* result)
	{
		InsertIntNodeIterator(result, *czx(self), self);
		return result;
	}

	/// <summary>
	/// czw locates the node for *_Keyval, and whatever node it yields is wrapped into result with
	/// no further check, so a missing key produces whatever czw returns in that case.
	/// </summary>
	internal static unsafe std.iy.iterator* FindIterator(std.iy* self, std.iy.iterator* result, int* _Keyval)
	{
		InsertIntNodeIterator(result, czw(self, _Keyval), self);
		return result;
	}

	/// <summary>
	/// Pure reinterpretation with no bytes moved: the int key must be the first field of the jj
	/// value layout.
	/// </summary>
	internal static unsafe int* ValuePointer(std.jj* _Val)
	{
		return (int*)_Val;
	}

	/// <summary>
	/// Compares the two ints directly. Unlike the object comparers, no cast is needed because the
	/// keys are already ints.
	/// </summary>
	internal static unsafe bool LessInt(std.fn* self, int* _Left, int* _Right)
	{
		return *_Left < *_Right;
	}

	/// <summary>
	/// Same two-step access as NodeValuePointer, applied to attribute nodes: dah yields the value
	/// storage and AttributePointer reinterprets it as an RbctAttribute.
	/// </summary>
	internal static unsafe RbctAttribute* NodeAttributePointer(std.kf._Node* _Pnode)
	{
		return AttributePointer(dah(_Pnode));
	}

	/// <summary>
	/// Gives access to the link at offset zero of an attribute node, which FindRightmostF follows.
	/// </summary>
	internal static unsafe std.kf._Node** AttributeNodeHandle(std.kf._Node* _Pnode)
	{
		return (std.kf._Node**)_Pnode;
	}

	/// <summary>
	/// Builds the attribute begin iterator the same way as BeginIterator, starting from the node
	/// pointer stored at dal(self).
	/// </summary>
	internal static unsafe std.iz.iterator* BeginAttributeIterator(std.iz* self, std.iz.iterator* result)
	{
		InsertAttributeNodeIterator(result, *dal(self), self);
		return result;
	}

	/// <summary>
	/// The attribute key goes to dak unchanged. Order among attributes comes from LessAttribute,
	/// which looks only at the leading int.
	/// </summary>
	internal static unsafe std.iz.iterator* FindAttributeIterator(std.iz* self, std.iz.iterator* result, RbctAttribute* _Keyval)
	{
		InsertAttributeNodeIterator(result, dak(self, _Keyval), self);
		return result;
	}

	internal static unsafe RbctAttribute* AttributePointer(std.jl* _Val)
	{
		return (RbctAttribute*)_Val;
	}

	/// <summary>
	/// Attributes compare on their first four bytes alone, so two attributes whose leading ints
	/// match are the same key even if their other fields differ.
	/// </summary>
	internal static unsafe bool LessAttribute(std.je* self, RbctAttribute* _Left, RbctAttribute* _Right)
	{
		return *(int*)_Left < *(int*)_Right;
	}

	/// <summary>
	/// dav yields the value storage of a kh node, and IntValuePointer reads it as an int.
	/// </summary>
	internal static unsafe int* NodeIntPointer(std.kh._Node* _Pnode)
	{
		return IntValuePointer(dav(_Pnode));
	}

	internal static unsafe std.kh._Node** IntNodeHandle(std.kh._Node* _Pnode)
	{
		return (std.kh._Node**)_Pnode;
	}

	/// <summary>
	/// Begin iterator for the ja family, built from the node pointer stored at daz(self).
	/// </summary>
	internal static unsafe std.ja.iterator* BeginIntIterator(std.ja* self, std.ja.iterator* result)
	{
		InsertIntKeyNodeIterator(result, *daz(self), self);
		return result;
	}

	/// <summary>
	/// day resolves the key to a node, and InsertIntKeyNodeIterator binds result to that node.
	/// </summary>
	internal static unsafe std.ja.iterator* FindIntIterator(std.ja* self, std.ja.iterator* result, int* _Keyval)
	{
		InsertIntKeyNodeIterator(result, day(self, _Keyval), self);
		return result;
	}

	internal static unsafe int* IntValuePointer(std.jn* _Val)
	{
		return (int*)_Val;
	}

	/// <summary>
	/// Parameter nodes follow the same layout rule: dbj yields the storage, and its start is read
	/// as an RbctParameter.
	/// </summary>
	internal static unsafe RbctParameter* NodeParameterPointer(std.kj._Node* _Pnode)
	{
		return ParameterPointer(dbj(_Pnode));
	}

	internal static unsafe std.kj._Node** ParameterNodeHandle(std.kj._Node* _Pnode)
	{
		return (std.kj._Node**)_Pnode;
	}

	/// <summary>
	/// Begin iterator for parameters, built from the node pointer stored at dbn(self).
	/// </summary>
	internal static unsafe std.jb.iterator* BeginParameterIterator(std.jb* self, std.jb.iterator* result)
	{
		InsertParameterNodeIterator(result, *dbn(self), self);
		return result;
	}

	/// <summary>
	/// dbm performs the lookup. The parameter key is passed by pointer and not copied here.
	/// </summary>
	internal static unsafe std.jb.iterator* FindParameterIterator(std.jb* self, std.jb.iterator* result, RbctParameter* _Keyval)
	{
		InsertParameterNodeIterator(result, dbm(self, _Keyval), self);
		return result;
	}

	internal static unsafe RbctParameter* ParameterPointer(std.jp* _Val)
	{
		return (RbctParameter*)_Val;
	}

	/// <summary>
	/// Parameters order by their leading int only, the same rule as LessObject and LessAttribute.
	/// </summary>
	internal static unsafe bool LessParameter(std.jf* self, RbctParameter* _Left, RbctParameter* _Right)
	{
		return *(int*)_Left < *(int*)_Right;
	}

	/// <summary>
	/// Value access for kl nodes yields an int pointer: dbx returns the storage and
	/// StringValuePointer reinterprets its first four bytes.
	/// </summary>
	internal static unsafe int* NodeStringPointer(std.kl._Node* _Pnode)
	{
		return StringValuePointer(dbx(_Pnode));
	}

	internal static unsafe std.kl._Node** StringNodeHandle(std.kl._Node* _Pnode)
	{
		return (std.kl._Node**)_Pnode;
	}

	/// <summary>
	/// Begin iterator for the jc family, built from the node pointer stored at dcb(self).
	/// </summary>
	internal static unsafe std.jc.iterator* BeginStringIterator(std.jc* self, std.jc.iterator* result)
	{
		InsertStringNodeIterator(result, *dcb(self), self);
		return result;
	}

	/// <summary>
	/// The key is an int pointer passed straight to dca, and the node that dca returns is bound
	/// into result.
	/// </summary>
	internal static unsafe std.jc.iterator* FindStringIterator(std.jc* self, std.jc.iterator* result, int* _Keyval)
	{
		InsertStringNodeIterator(result, dca(self, _Keyval), self);
		return result;
	}

	internal static unsafe int* StringValuePointer(std.jr* _Val)
	{
		return (int*)_Val;
	}

	/// <summary>
	/// Treats the iterator as its const_iterator form and lets dcj bind it to _Pnode within _Plist.
	/// The cast only holds if both forms share one layout. self is returned so the call can be
	/// chained.
	/// </summary>
	internal static unsafe std.ix.iterator* InsertNodeIterator(std.ix.iterator* self, std.kb._Node* _Pnode, std.ix* _Plist)
	{
		dcj((std.ix.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	/// <summary>
	/// Dereference for the ix family: dck reads through the const_iterator view and yields a
	/// pointer into element storage.
	/// </summary>
	internal static unsafe std.jh* IteratorValue(std.ix.iterator* self)
	{
		return dck((std.ix.const_iterator*)self);
	}

	/// <summary>
	/// Pre-increment: self is advanced in place through AdvanceConstIterator and the same pointer
	/// is returned, so no second iterator is created.
	/// </summary>
	internal static unsafe std.ix.iterator* IncrementIterator(std.ix.iterator* self)
	{
		AdvanceConstIterator((std.ix.const_iterator*)self);
		return self;
	}

	/// <summary>
	/// The iy, iz, ja, jb and jc families below repeat this bind, dereference and advance trio,
	/// each through its own routine; here those are dcm, dcn and AdvanceConstIntIterator.
	/// </summary>
	internal static unsafe std.iy.iterator* InsertIntNodeIterator(std.iy.iterator* self, std.kd._Node* _Pnode, std.iy* _Plist)
	{
		dcm((std.iy.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	internal static unsafe std.jj* IntIteratorValue(std.iy.iterator* self)
	{
		return dcn((std.iy.const_iterator*)self);
	}

	internal static unsafe std.iy.iterator* IncrementIntIterator(std.iy.iterator* self)
	{
		AdvanceConstIntIterator((std.iy.const_iterator*)self);
		return self;
	}

	/// <summary>
	/// Binds an attribute iterator through dcp; BeginAttributeIterator and FindAttributeIterator
	/// both end here.
	/// </summary>
	internal static unsafe std.iz.iterator* InsertAttributeNodeIterator(std.iz.iterator* self, std.kf._Node* _Pnode, std.iz* _Plist)
	{
		dcp((std.iz.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	internal static unsafe std.jl* AttributeIteratorValue(std.iz.iterator* self)
	{
		return dcq((std.iz.const_iterator*)self);
	}

	internal static unsafe std.iz.iterator* IncrementAttributeIterator(std.iz.iterator* self)
	{
		AdvanceConstAttributeIterator((std.iz.const_iterator*)self);
		return self;
	}

	/// <summary>
	/// Binds a ja iterator through dcs; BeginIntIterator and FindIntIterator both end here.
	/// </summary>
	internal static unsafe std.ja.iterator* InsertIntKeyNodeIterator(std.ja.iterator* self, std.kh._Node* _Pnode, std.ja* _Plist)
	{
		dcs((std.ja.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	internal static unsafe std.jn* IntKeyIteratorValue(std.ja.iterator* self)
	{
		return dct((std.ja.const_iterator*)self);
	}

	internal static unsafe std.ja.iterator* IncrementIntKeyIterator(std.ja.iterator* self)
	{
		AdvanceConstIntKeyIterator((std.ja.const_iterator*)self);
		return self;
	}

	/// <summary>
	/// Binds a parameter iterator through dcv; BeginParameterIterator and FindParameterIterator
	/// both end here.
	/// </summary>
	internal static unsafe std.jb.iterator* InsertParameterNodeIterator(std.jb.iterator* self, std.kj._Node* _Pnode, std.jb* _Plist)
	{
		dcv((std.jb.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	internal static unsafe std.jp* ParameterIteratorValue(std.jb.iterator* self)
	{
		return dcw((std.jb.const_iterator*)self);
	}

	internal static unsafe std.jb.iterator* IncrementParameterIterator(std.jb.iterator* self)
	{
		AdvanceConstParameterIterator((std.jb.const_iterator*)self);
		return self;
	}

	/// <summary>
	/// Binds a jc iterator through dcy; BeginStringIterator and FindStringIterator both end here.
	/// </summary>
	internal static unsafe std.jc.iterator* InsertStringNodeIterator(std.jc.iterator* self, std.kl._Node* _Pnode, std.jc* _Plist)
	{
		dcy((std.jc.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	internal static unsafe std.jr* StringIteratorValue(std.jc.iterator* self)
	{
		return dcz((std.jc.const_iterator*)self);
	}

	internal static unsafe std.jc.iterator* IncrementStringIterator(std.jc.iterator* self)
	{
		AdvanceConstStringIterator((std.jc.const_iterator*)self);
		return self;
	}

	/// <summary>
	/// Teardown chain for the first family: kn is cast to kt, then kb, then kc, and czp finally
	/// runs on an lg view. Each step changes only the pointer's type, so all five types must begin
	/// at the same address with compatible layout.
	/// </summary>
	internal static unsafe void FreeNodeBaseN(std.kn* self)
	{
		FreeNodeBaseT((std.kt*)self);
	}

	/// <summary>
	/// Second chain: ko, ku, kd, ke, then dad on an lo view.
	/// </summary>
	internal static unsafe void FreeNodeBaseO(std.ko* self)
	{
		FreeNodeBaseU((std.ku*)self);
	}

	/// <summary>
	/// Third chain: kp, kv, kf, kg, then dar on an lx view.
	/// </summary>
	internal static unsafe void FreeNodeBaseP(std.kp* self)
	{
		FreeNodeBaseV((std.kv*)self);
	}

	/// <summary>
	/// Fourth chain: kq, kw, kh, ki, then dbf on an mf view.
	/// </summary>
	internal static unsafe void FreeNodeBaseQ(std.kq* self)
	{
		FreeNodeBaseW((std.kw*)self);
	}

	/// <summary>
	/// Fifth chain: kr, kx, kj, kk, then dbt on an mn view.
	/// </summary>
	internal static unsafe void FreeNodeBaseR(std.kr* self)
	{
		FreeNodeBaseX((std.kx*)self);
	}

	/// <summary>
	/// Sixth chain: ks, ky, kl, km, then dch on an mv view.
	/// </summary>
	internal static unsafe void FreeNodeBaseS(std.ks* self)
	{
		FreeNodeBaseY((std.ky*)self);
	}

	internal static unsafe void FreeNodeBaseT(std.kt* self)
	{
		FreeNodeBaseB((std.kb*)self);
	}

	internal static unsafe void FreeNodeBaseU(std.ku* self)
	{
		FreeNodeBaseD((std.kd*)self);
	}

	internal static unsafe void FreeNodeBaseV(std.kv* self)
	{
		FreeNodeBaseF((std.kf*)self);
	}

	internal static unsafe void FreeNodeBaseW(std.kw* self)
	{
		FreeNodeBaseH((std.kh*)self);
	}

	internal static unsafe void FreeNodeBaseX(std.kx* self)
	{
		FreeNodeBaseJ((std.kj*)self);
	}

	internal static unsafe void FreeNodeBaseY(std.ky* self)
	{
		FreeNodeBaseL((std.kl*)self);
	}

	internal static unsafe void FreeNodeBaseB(std.kb* self)
	{
		FreeListNodeC((std.kc*)self);
	}

	internal static unsafe void FreeNodeBaseD(std.kd* self)
	{
		FreeListNodeE((std.ke*)self);
	}

	internal static unsafe void FreeNodeBaseF(std.kf* self)
	{
		FreeListNodeG((std.kg*)self);
	}

	internal static unsafe void FreeNodeBaseH(std.kh* self)
	{
		FreeListNodeI((std.ki*)self);
	}

	internal static unsafe void FreeNodeBaseJ(std.kj* self)
	{
		FreeListNodeK((std.kk*)self);
	}

	internal static unsafe void FreeNodeBaseL(std.kl* self)
	{
		FreeListNodeM((std.km*)self);
	}

	/// <summary>
	/// End of the first chain, and the only step in it that does more than cast.
	/// </summary>
	internal static unsafe void FreeListNodeC(std.kc* self)
	{
		czp((std.lg*)self);
	}

	internal static unsafe void FreeListNodeE(std.ke* self)
	{
		dad((std.lo*)self);
	}

	internal static unsafe void FreeListNodeG(std.kg* self)
	{
		dar((std.lx*)self);
	}

	internal static unsafe void FreeListNodeI(std.ki* self)
	{
		dbf((std.mf*)self);
	}

	internal static unsafe void FreeListNodeK(std.kk* self)
	{
		dbt((std.mn*)self);
	}

	internal static unsafe void FreeListNodeM(std.km* self)
	{
		dch((std.mv*)self);
	}

	/// <summary>
	/// Copying returns the same pointer and writes nothing, so a copy of this allocator is the
	/// original object.
	/// </summary>
	internal static unsafe NativeIteratorBase* CopyAllocatorKz(NativeIteratorBase* self)
	{
		return self;
	}

	internal static unsafe NativeAllocatorBase* CopyAllocatorLh(NativeAllocatorBase* self)
	{
		return self;
	}

	internal static unsafe NativeHandleA* CopyAllocatorLq(NativeHandleA* self)
	{
		return self;
	}

	internal static unsafe NativeHandleB* CopyAllocatorLy(NativeHandleB* self)
	{
		return self;
	}

	internal static unsafe NativeHandleC* CopyAllocatorMg(NativeHandleC* self)
	{
		return self;
	}

	internal static unsafe NativeHandleD* CopyAllocatorMo(NativeHandleD* self)
	{
		return self;
	}

	/// <summary>
	/// Advances in place through dfd and returns self. IncrementConstIterator below reaches a
	/// different routine, dij, for the same type.
	/// </summary>
	internal static unsafe std.ix.const_iterator* AdvanceConstIterator(std.ix.const_iterator* self)
	{
		dfd(self);
		return self;
	}

	internal static unsafe std.iy.const_iterator* AdvanceConstIntIterator(std.iy.const_iterator* self)
	{
		dfe(self);
		return self;
	}

	internal static unsafe std.iz.const_iterator* AdvanceConstAttributeIterator(std.iz.const_iterator* self)
	{
		dff(self);
		return self;
	}

	internal static unsafe std.ja.const_iterator* AdvanceConstIntKeyIterator(std.ja.const_iterator* self)
	{
		dfg(self);
		return self;
	}

	internal static unsafe std.jb.const_iterator* AdvanceConstParameterIterator(std.jb.const_iterator* self)
	{
		dfh(self);
		return self;
	}

	internal static unsafe std.jc.const_iterator* AdvanceConstStringIterator(std.jc.const_iterator* self)
	{
		dfi(self);
		return self;
	}

	/// <summary>
	/// Releases an mw iterator by viewing it as nc, where ResetIteratorBase does the work. self is
	/// returned so the caller keeps a usable pointer.
	/// </summary>
	internal static unsafe std.mw* ReturnIteratorMw(std.mw* self)
	{
		ReleaseIteratorBaseNc((std.nc*)self);
		return self;
	}

	internal static unsafe std.mx* ReturnIteratorMx(std.mx* self)
	{
		ReleaseIteratorBaseNd((std.nd*)self);
		return self;
	}

	internal static unsafe std.my* ReturnIteratorMy(std.my* self)
	{
		ReleaseIteratorBaseNe((std.ne*)self);
		return self;
	}

	internal static unsafe std.mz* ReturnIteratorMz(std.mz* self)
	{
		ReleaseIteratorBaseNf((std.nf*)self);
		return self;
	}

	internal static unsafe std.na* ReturnIteratorNa(std.na* self)
	{
		ReleaseIteratorBaseNg((std.ng*)self);
		return self;
	}

	internal static unsafe std.nb* ReturnIteratorNb(std.nb* self)
	{
		ReleaseIteratorBaseNh((std.nh*)self);
		return self;
	}

	/// <summary>
	/// All six ReleaseIteratorBase variants reinterpret to _Iterator_base_aux, so each iterator
	/// type must start with that layout for ResetIteratorBase to reach the right fields.
	/// </summary>
	internal static unsafe std.nc* ReleaseIteratorBaseNc(std.nc* self)
	{
		ResetIteratorBase((std._Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe std.nd* ReleaseIteratorBaseNd(std.nd* self)
	{
		ResetIteratorBase((std._Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe std.ne* ReleaseIteratorBaseNe(std.ne* self)
	{
		ResetIteratorBase((std._Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe std.nf* ReleaseIteratorBaseNf(std.nf* self)
	{
		ResetIteratorBase((std._Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe std.ng* ReleaseIteratorBaseNg(std.ng* self)
	{
		ResetIteratorBase((std._Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe std.nh* ReleaseIteratorBaseNh(std.nh* self)
	{
		ResetIteratorBase((std._Iterator_base_aux*)self);
		return self;
	}

	/// <summary>
	/// Assignment ignores other and returns self, matching the copy helper: no allocator field is
	/// transferred.
	/// </summary>
	[SpecialName]
	internal static unsafe NativeIteratorBase* AssignAllocatorKz(NativeIteratorBase* self, NativeIteratorBase* other)
	{
		return self;
	}

	/// <summary>
	/// 0 &lt; maxCount is always true for this constant, so the method always returns
	/// 2305843009213693951 and the fallback of 1 is never reached. self is not read.
	/// </summary>
	internal static unsafe ulong MaxSizeKz(NativeIteratorBase* self)
	{
		ulong maxCount = 2305843009213693951ul;
		return 0ul < maxCount ? maxCount : 1ul;
	}

	/// <summary>
	/// Frees the block with a single delete call and ignores count, so the block must be one that
	/// delete releases as a whole.
	/// </summary>
	internal static unsafe void DeallocateNodes(std.ni* self, std.kb._Node* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Passes the requested count and a null second argument to div and returns its block. No check
	/// on zero or very large counts is made here.
	/// </summary>
	internal static unsafe std.kb._Node* AllocateNodes(std.ni* self, ulong _Count)
	{
		return div(_Count, null);
	}

	/// <summary>
	/// Forwards the slot to ReleaseNodePointerB; the allocator is not read.
	/// </summary>
	internal static unsafe void DeallocateNodePointers(std.nj* self, std.kb._Node** _Ptr)
	{
		ReleaseNodePointerB(_Ptr);
	}

	[SpecialName]
	internal static unsafe NativeAllocatorBase* AssignAllocatorLh(NativeAllocatorBase* self, NativeAllocatorBase* other)
	{
		return self;
	}

	/// <summary>
	/// Same constant bound as MaxSizeKz, for the kd-node allocator.
	/// </summary>
	internal static unsafe ulong MaxSizeLh(NativeAllocatorBase* self)
	{
		ulong maxCount = 2305843009213693951ul;
		return 0ul < maxCount ? maxCount : 1ul;
	}

	internal static unsafe void DeallocateIntNodes(std.nk* self, std.kd._Node* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Same pattern as AllocateNodes, with dix doing the allocation.
	/// </summary>
	internal static unsafe std.kd._Node* AllocateIntNodes(std.nk* self, ulong _Count)
	{
		return dix(_Count, null);
	}

	internal static unsafe void DeallocateIntNodePointers(std.nl* self, std.kd._Node** _Ptr)
	{
		ReleaseNodePointerD(_Ptr);
	}

	[SpecialName]
	internal static unsafe NativeHandleA* AssignAllocatorLq(NativeHandleA* self, NativeHandleA* other)
	{
		return self;
	}

	internal static unsafe ulong MaxSizeLq(NativeHandleA* self)
	{
		ulong maxCount = 2305843009213693951ul;
		return 0ul < maxCount ? maxCount : 1ul;
	}

	internal static unsafe void DeallocateAttributeNodes(std.nm* self, std.kf._Node* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	internal static unsafe std.kf._Node* AllocateAttributeNodes(std.nm* self, ulong _Count)
	{
		// Same pattern, with diz doing the allocation for attribute nodes.
		return diz(_Count, null);
	}

	internal static unsafe void DeallocateAttributeNodePointers(std.nn* self, std.kf._Node** _Ptr)
	{
		ReleaseNodePointerF(_Ptr);
	}

	[SpecialName]
	internal static unsafe NativeHandleB* AssignAllocatorLy(NativeHandleB* self, NativeHandleB* other)
	{
		return self;
	}

	internal static unsafe ulong MaxSizeLy(NativeHandleB* self)
	{
		ulong maxCount = 2305843009213693951ul;
		return 0ul < maxCount ? maxCount : 1ul;
	}

	internal static unsafe void DeallocateIntKeyNodes(std.no* self, std.kh._Node* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	internal static unsafe std.kh._Node* AllocateIntKeyNodes(std.no* self, ulong _Count)
	{
		// Same pattern, with djb doing the allocation for kh nodes.
		return djb(_Count, null);
	}

	internal static unsafe void DeallocateIntKeyNodePointers(std.np* self, std.kh._Node** _Ptr)
	{
		ReleaseNodePointerH(_Ptr);
	}

	[SpecialName]
	internal static unsafe NativeHandleC* AssignAllocatorMg(NativeHandleC* self, NativeHandleC* other)
	{
		return self;
	}

	internal static unsafe ulong MaxSizeMg(NativeHandleC* self)
	{
		ulong maxCount = 2305843009213693951ul;
		return 0ul < maxCount ? maxCount : 1ul;
	}

	internal static unsafe void DeallocateParameterNodes(std.nq* self, std.kj._Node* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	internal static unsafe std.kj._Node* AllocateParameterNodes(std.nq* self, ulong _Count)
	{
		// Same pattern, with djd doing the allocation for parameter nodes.
		return djd(_Count, null);
	}

	internal static unsafe void DeallocateParameterNodePointers(std.nr* self, std.kj._Node** _Ptr)
	{
		ReleaseNodePointerJ(_Ptr);
	}

	[SpecialName]
	internal static unsafe NativeHandleD* AssignAllocatorMo(NativeHandleD* self, NativeHandleD* other)
	{
		return self;
	}

	internal static unsafe ulong MaxSizeMo(NativeHandleD* self)
	{
		ulong maxCount = 2305843009213693951ul;
		return 0ul < maxCount ? maxCount : 1ul;
	}

	internal static unsafe void DeallocateStringNodes(std.ns* self, std.kl._Node* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	internal static unsafe std.kl._Node* AllocateStringNodes(std.ns* self, ulong _Count)
	{
		// Same pattern, with djf doing the allocation for kl nodes.
		return djf(_Count, null);
	}

	internal static unsafe void DeallocateStringNodePointers(std.nt* self, std.kl._Node** _Ptr)
	{
		ReleaseNodePointerL(_Ptr);
	}

	/// <summary>
	/// Follows the link from cun while the next node's cuk value is zero, and returns the last node
	/// before a nonzero one. Example: for A→B→C with cuk(B)=0 and cuk(C)=1, it moves from A to B,
	/// sees the nonzero value at C, and returns B. There is no null check, so a nonzero value must
	/// appear along the chain.
	/// </summary>
	internal static unsafe std.kb._Node* FindLeftmostB(std.kb._Node* _Pnode)
	{
		while (*cuk(*cun(_Pnode)) == 0)
		{
			_Pnode = *cun(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// Same walk for kd nodes, stepping through cuz and testing with cuw.
	/// </summary>
	internal static unsafe std.kd._Node* FindLeftmostD(std.kd._Node* _Pnode)
	{
		while (*cuw(*cuz(_Pnode)) == 0)
		{
			_Pnode = *cuz(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe std.kf._Node* FindLeftmostF(std.kf._Node* _Pnode)
	{
		while (*cvi(*cvl(_Pnode)) == 0)
		{
			_Pnode = *cvl(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe std.kh._Node* FindLeftmostH(std.kh._Node* _Pnode)
	{
		while (*cvu(*cvx(_Pnode)) == 0)
		{
			_Pnode = *cvx(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe std.kj._Node* FindLeftmostJ(std.kj._Node* _Pnode)
	{
		while (*cwf(*cwi(_Pnode)) == 0)
		{
			_Pnode = *cwi(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe std.kl._Node* FindLeftmostL(std.kl._Node* _Pnode)
	{
		while (*cwr(*cwu(_Pnode)) == 0)
		{
			_Pnode = *cwu(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// Inequality is defined only as the negation of ctg, so the two always agree.
	/// </summary>
	internal static unsafe bool NotEqualsIterator(std.ix.const_iterator* self, std.ix.const_iterator* _Right)
	{
		return !ctg(self, _Right);
	}

	internal static unsafe bool NotEqualsIntIterator(std.iy.const_iterator* self, std.iy.const_iterator* _Right)
	{
		return !ctj(self, _Right);
	}

	internal static unsafe bool NotEqualsAttributeIterator(std.iz.const_iterator* self, std.iz.const_iterator* _Right)
	{
		return !ctm(self, _Right);
	}

	internal static unsafe bool NotEqualsIntKeyIterator(std.ja.const_iterator* self, std.ja.const_iterator* _Right)
	{
		return !ctp(self, _Right);
	}

	internal static unsafe bool NotEqualsParameterIterator(std.jb.const_iterator* self, std.jb.const_iterator* _Right)
	{
		return !cts(self, _Right);
	}

	internal static unsafe bool NotEqualsStringIterator(std.jc.const_iterator* self, std.jc.const_iterator* _Right)
	{
		return !ctv(self, _Right);
	}

	/// <summary>
	/// Mirror of FindLeftmostB: each step reads the link through CastToNodePtr instead of cun,
	/// while still testing the next node with cuk. As with the leftmost walk, the chain must reach
	/// a nonzero value, because nothing checks for null.
	/// </summary>
	internal static unsafe std.kb._Node* FindRightmostB(std.kb._Node* _Pnode)
	{
		while (*cuk(*CastToNodePtr(_Pnode)) == 0)
		{
			_Pnode = *CastToNodePtr(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// Per-node release goes to ReleaseNodeB; the allocator is not read.
	/// </summary>
	internal static unsafe void DeallocateNode(std.ni* self, std.kb._Node* _Ptr)
	{
		ReleaseNodeB(_Ptr);
	}

	/// <summary>
	/// Fills the slot through in-place construction in ConstructNodePointerB rather than a plain
	/// assignment.
	/// </summary>
	internal static unsafe void AssignNodePointer(std.nj* self, std.kb._Node** _Ptr, std.kb._Node** _Val)
	{
		ConstructNodePointerB(_Ptr, _Val);
	}

	/// <summary>
	/// Follows the offset-zero link through NodeHandle while the next node's cuw value is zero. If
	/// the next node reads zero and the one after reads nonzero, the walk moves once and returns
	/// that next node.
	/// </summary>
	internal static unsafe std.kd._Node* FindRightmostD(std.kd._Node* _Pnode)
	{
		while (*cuw(*NodeHandle(_Pnode)) == 0)
		{
			_Pnode = *NodeHandle(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void DeallocateIntNode(std.nk* self, std.kd._Node* _Ptr)
	{
		ReleaseNodeD(_Ptr);
	}

	internal static unsafe void AssignIntNodePointer(std.nl* self, std.kd._Node** _Ptr, std.kd._Node** _Val)
	{
		ConstructNodePointerD(_Ptr, _Val);
	}

	internal static unsafe std.kf._Node* FindRightmostF(std.kf._Node* _Pnode)
	{
		while (*cvi(*AttributeNodeHandle(_Pnode)) == 0)
		{
			_Pnode = *AttributeNodeHandle(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void DeallocateAttributeNode(std.nm* self, std.kf._Node* _Ptr)
	{
		ReleaseNodeF(_Ptr);
	}

	internal static unsafe void AssignAttributeNodePointer(std.nn* self, std.kf._Node** _Ptr, std.kf._Node** _Val)
	{
		ConstructNodePointerF(_Ptr, _Val);
	}

	internal static unsafe std.kh._Node* FindRightmostH(std.kh._Node* _Pnode)
	{
		while (*cvu(*IntNodeHandle(_Pnode)) == 0)
		{
			_Pnode = *IntNodeHandle(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void DeallocateIntKeyNode(std.no* self, std.kh._Node* _Ptr)
	{
		ReleaseNodeH(_Ptr);
	}

	internal static unsafe void AssignIntKeyNodePointer(std.np* self, std.kh._Node** _Ptr, std.kh._Node** _Val)
	{
		ConstructNodePointerH(_Ptr, _Val);
	}

	internal static unsafe std.kj._Node* FindRightmostJ(std.kj._Node* _Pnode)
	{
		while (*cwf(*ParameterNodeHandle(_Pnode)) == 0)
		{
			_Pnode = *ParameterNodeHandle(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void DeallocateParameterNode(std.nq* self, std.kj._Node* _Ptr)
	{
		ReleaseNodeJ(_Ptr);
	}

	internal static unsafe void AssignParameterNodePointer(std.nr* self, std.kj._Node** _Ptr, std.kj._Node** _Val)
	{
		// Unlike the other families, the parameter slot is filled by calling dkc directly.
		dkc(_Ptr, _Val);
	}

	internal static unsafe std.kl._Node* FindRightmostL(std.kl._Node* _Pnode)
	{
		while (*cwr(*StringNodeHandle(_Pnode)) == 0)
		{
			_Pnode = *StringNodeHandle(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void DeallocateStringNode(std.ns* self, std.kl._Node* _Ptr)
	{
		// kl-node release and slot filling go through dke and dkf directly.
		dke(_Ptr);
	}

	internal static unsafe void AssignStringNodePointer(std.nt* self, std.kl._Node** _Ptr, std.kl._Node** _Val)
	{
		dkf(_Ptr, _Val);
	}

	/// <summary>
	/// Advances in place through dij and returns self for chaining.
	/// </summary>
	internal static unsafe std.ix.const_iterator* IncrementConstIterator(std.ix.const_iterator* self)
	{
		dij(self);
		return self;
	}

	internal static unsafe std.iy.const_iterator* IncrementConstIntIterator(std.iy.const_iterator* self)
	{
		dik(self);
		return self;
	}

	internal static unsafe std.iz.const_iterator* IncrementConstAttributeIterator(std.iz.const_iterator* self)
	{
		dil(self);
		return self;
	}

	internal static unsafe std.ja.const_iterator* IncrementConstIntKeyIterator(std.ja.const_iterator* self)
	{
		dim(self);
		return self;
	}

	internal static unsafe std.jb.const_iterator* IncrementConstParameterIterator(std.jb.const_iterator* self)
	{
		din(self);
		return self;
	}

	internal static unsafe std.jc.const_iterator* IncrementConstStringIterator(std.jc.const_iterator* self)
	{
		dio(self);
		return self;
	}

	internal static unsafe void ReleaseNodePointerB(std.kb._Node** _Ptr)
	{
	}

	internal static unsafe void ReleaseNodePointerD(std.kd._Node** _Ptr)
	{
	}

	internal static unsafe void ReleaseNodePointerF(std.kf._Node** _Ptr)
	{
	}

	internal static unsafe void ReleaseNodePointerH(std.kh._Node** _Ptr)
	{
	}

	internal static unsafe void ReleaseNodePointerJ(std.kj._Node** _Ptr)
	{
	}

	internal static unsafe void ReleaseNodePointerL(std.kl._Node** _Ptr)
	{
	}

	/// <summary>
	/// Exchanges two bytes through a temporary; for example, 3 and 7 become 7 and 3. When both
	/// pointers share one address the exchange is skipped, which leaves the byte as a swap would.
	/// </summary>
	internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
	{
		if (_Left != _Right)
		{
			sbyte temp = *_Left;
			*_Left = *_Right;
			*_Right = temp;
		}
	}

	/// <summary>
	/// Rebinding constructor: the allocator argument is ignored and self is returned without
	/// setting any field.
	/// </summary>
	internal static unsafe std.nj* AllocatorNodePointerNj(std.nj* self, NativeIteratorBase* allocator)
	{
		return self;
	}

	internal static unsafe std.nl* AllocatorNodePointerNl(std.nl* self, NativeAllocatorBase* allocator)
	{
		return self;
	}

	internal static unsafe std.nn* AllocatorNodePointerNn(std.nn* self, NativeHandleA* allocator)
	{
		return self;
	}

	internal static unsafe std.np* AllocatorNodePointerNp(std.np* self, NativeHandleB* allocator)
	{
		return self;
	}

	internal static unsafe std.nr* AllocatorNodePointerNr(std.nr* self, NativeHandleC* allocator)
	{
		return self;
	}

	internal static unsafe std.nt* AllocatorNodePointerNt(std.nt* self, NativeHandleD* allocator)
	{
		return self;
	}

	/// <summary>
	/// Same rebinding shape for the ni node allocator.
	/// </summary>
	internal static unsafe std.ni* AllocatorNodeIni(std.ni* self, NativeIteratorBase* allocator)
	{
		return self;
	}

	internal static unsafe void ReleaseNodeB(std.kb._Node* _Ptr)
	{
	}

	/// <summary>
	/// PlacementNew is asked for 8 bytes at _Ptr, the size of one node pointer in a 64-bit process.
	/// The value is written only when a non-null slot comes back; a null result leaves the slot
	/// unwritten and raises no error.
	/// </summary>
	internal static unsafe void ConstructNodePointerB(std.kb._Node** _Ptr, std.kb._Node** _Val)
	{
		std.kb._Node** slot = (std.kb._Node**)PlacementNew(8ul, _Ptr);
		if (slot != null)
		{
			*slot = *_Val;
		}
	}

	internal static unsafe std.nk* AllocatorIntNodeNk(std.nk* self, NativeAllocatorBase* allocator)
	{
		return self;
	}

	internal static unsafe void ReleaseNodeD(std.kd._Node* _Ptr)
	{
	}

	/// <summary>
	/// Same placement construction as ConstructNodePointerB, for kd node pointers.
	/// </summary>
	internal static unsafe void ConstructNodePointerD(std.kd._Node** _Ptr, std.kd._Node** _Val)
	{
		std.kd._Node** slot = (std.kd._Node**)PlacementNew(8ul, _Ptr);
		if (slot != null)
		{
			*slot = *_Val;
		}
	}

	internal static unsafe std.nm* AllocatorAttributeNodeNm(std.nm* self, NativeHandleA* allocator)
	{
		return self;
	}

	internal static unsafe void ReleaseNodeF(std.kf._Node* _Ptr)
	{
	}

	/// <summary>
	/// Same placement construction, for kf node pointers.
	/// </summary>
	internal static unsafe void ConstructNodePointerF(std.kf._Node** _Ptr, std.kf._Node** _Val)
	{
		std.kf._Node** slot = (std.kf._Node**)PlacementNew(8ul, _Ptr);
		if (slot != null)
		{
			*slot = *_Val;
		}
	}

	internal static unsafe std.no* AllocatorIntKeyNodeNo(std.no* self, NativeHandleB* allocator)
	{
		return self;
	}

	internal static unsafe void ReleaseNodeH(std.kh._Node* _Ptr)
	{
	}

	/// <summary>
	/// Same placement construction, for kh node pointers.
	/// </summary>
	internal static unsafe void ConstructNodePointerH(std.kh._Node** _Ptr, std.kh._Node** _Val)
	{
		std.kh._Node** slot = (std.kh._Node**)PlacementNew(8ul, _Ptr);
		if (slot != null)
		{
			*slot = *_Val;
		}
	}

	/// <summary>
	/// Same rebinding shape for the parameter-node allocator: the allocator argument is ignored and
	/// self is returned.
	/// </summary>
	internal static unsafe std.nq* AllocatorParameterNodeNq(std.nq* self, NativeHandleC* allocator)
	{
		return self;
	}

	internal static unsafe void ReleaseNodeJ(std.kj._Node* _Ptr)
	{
	}
}
