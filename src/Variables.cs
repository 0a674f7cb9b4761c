// Variables (clsSingleVar), multi-variables (clsMultiVar = std.list_clsSingleVar, a list of
// variables), the int-keyed tree (std.map_int), dates (clsDateTime) and FileMaker script items
// (clsFMPScriptItem).
internal partial class Module1
{
	// clsSingleVar's destructor.
	private static unsafe void SingleVarDestroy(clsSingleVar* self)
	{
		unchecked
		{
			// Three strings at +4, +32 and +60 are destroyed in place; the node memory itself is
			// freed by the caller.
			WideStringDestruct((std.wstring*)(((byte*)self) + 4));
			WideStringDestruct((std.wstring*)(((byte*)self) + 32));
			WideStringDestruct((std.wstring*)(((byte*)self) + 60));
			MultiVarMapDestruct((std.list_clsSingleVar*)(((byte*)self) + 104));
			StringListTidy((std.vector_wstring*)(((byte*)self) + 132));
			// A zero handle means no date is held, and it is not destroyed.
			if ((*(int*)(((byte*)self) + 156)) != 0)
			{
				DateTimeDestruct((clsDateTime*)(((byte*)self) + 156));
			}
		}
	}

	// Clears the list, destroying each variable; makes the head node of a list that has none.
	internal static unsafe void MultiVarListClear(std.list_clsSingleVar* self)
	{
		unchecked
		{
			// The head node sits at +20. A list without one gets a fresh node linked to itself.
			byte* head = (byte*)(*(int*)(((byte*)self) + 20));
			if (head == null)
			{
				head = (byte*)@new((uint)sizeof(std._List_nod._Node));
				(*(int*)(((byte*)self) + 20)) = (int)head;
			}
			else
			{
				// Walks the circular list from the head's next pointer and reads next before
				// deleting each node.
				byte* node = (byte*)(*(int*)head);
				while (node != head)
				{
					byte* next = (byte*)(*(int*)node);
					SingleVarDestroy((clsSingleVar*)(node + 8));
					delete(node);
					node = next;
				}
			}
			(*(int*)head) = (int)head;
			(*(int*)(head + 4)) = (int)head;
			(*(int*)(((byte*)self) + 24)) = 0;
		}
	}

	internal static unsafe void MultiVarAssign(clsMultiVar* self, clsMultiVar* _Right)
	{
		unchecked
		{
			if (self != _Right)
			{
				// The list is cleared, then every source element is inserted before self's head,
				// which appends in order.
				MultiVarListClear((std.list_clsSingleVar*)self);
				std.list_clsSingleVar.iterator where = default(std.list_clsSingleVar.iterator);
				std.list_clsSingleVar.iterator first = default(std.list_clsSingleVar.iterator);
				std.list_clsSingleVar.iterator last = default(std.list_clsSingleVar.iterator);
				(*(int*)(((byte*)&where) + 4)) = *(int*)(((byte*)self) + 20);
				MultiVarBegin(_Right, &first);
				(*(int*)(((byte*)&last) + 4)) = *(int*)(((byte*)_Right) + 20);
				MultiVarListInsert((std.list_clsSingleVar*)self, where, first, last, default(std.forward_iterator_tag));
			}
		}
	}

	internal static unsafe std.list_clsSingleVar.const_iterator* MultiVarListErase(std.list_clsSingleVar* self, std.list_clsSingleVar.const_iterator* result, std.list_clsSingleVar.iterator _Where)
	{
		unchecked
		{
			byte* node = (byte*)(*(int*)(((byte*)&_Where) + 4));
			// The head is the end marker and is reported as an invalid erase.
			if (node == (byte*)(*(int*)(((byte*)self) + 20)))
			{
				_invalid_parameter_noinfo();
			}
			byte* next = (byte*)(*(int*)node);
			byte* prev = (byte*)(*(int*)(node + 4));
			(*(int*)prev) = (int)next;
			(*(int*)(next + 4)) = (int)prev;
			// The variable is destroyed before its node is freed. result then points at the
			// following node.
			SingleVarDestroy((clsSingleVar*)(node + 8));
			delete(node);
			(*(int*)(((byte*)self) + 24)) -= 1;
			(*(int*)result) = *(int*)self;
			(*(int*)(((byte*)result) + 4)) = (int)next;
			return result;
		}
	}

	// Inserts copies of the variables in [_First, _Last) before _Where.
	internal static unsafe void MultiVarListInsert(std.list_clsSingleVar* self, std.list_clsSingleVar.iterator _Where, std.list_clsSingleVar.iterator _First, std.list_clsSingleVar.iterator _Last, std.forward_iterator_tag _Iter_cat)
	{
		unchecked
		{
			byte* where = (byte*)(*(int*)(((byte*)&_Where) + 4));
			byte* last = (byte*)(*(int*)(((byte*)&_Last) + 4));
			for (byte* node = (byte*)(*(int*)(((byte*)&_First) + 4)); node != last; node = (byte*)(*(int*)node))
			{
				byte* copy = (byte*)@new((uint)sizeof(std._List_nod._Node));
				SingleVarConstruct(null, (clsSingleVar*)(copy + 8), (clsSingleVar*)(node + 8));
				// Linking before where: inserting at the head appends after the current last node,
				// the head's previous link.
				byte* prev = (byte*)(*(int*)(where + 4));
				(*(int*)copy) = (int)where;
				(*(int*)(copy + 4)) = (int)prev;
				(*(int*)prev) = (int)copy;
				(*(int*)(where + 4)) = (int)copy;
				(*(int*)(((byte*)self) + 24)) += 1;
			}
		}
	}

	// clsSingleVar's copy constructor; the copy gets a clsDateTime handle of its own.
	internal static unsafe void SingleVarCopyConstruct(clsSingleVar* self, clsSingleVar* _Right)
	{
		unchecked
		{
			(*(int*)self) = *(int*)_Right;
			WideStringCopyConstruct((std.wstring*)(((byte*)self) + 4), (std.wstring*)(((byte*)_Right) + 4));
			WideStringCopyConstruct((std.wstring*)(((byte*)self) + 32), (std.wstring*)(((byte*)_Right) + 32));
			WideStringCopyConstruct((std.wstring*)(((byte*)self) + 60), (std.wstring*)(((byte*)_Right) + 60));
			(*(int*)(((byte*)self) + 88)) = *(int*)(((byte*)_Right) + 88);
			(*(double*)(((byte*)self) + 96)) = *(double*)(((byte*)_Right) + 96);
			// MultiVarListClear makes a head node when +20 is zero, so this works on zero-filled
			// memory.
			MultiVarAssign((clsMultiVar*)(((byte*)self) + 104), (clsMultiVar*)(((byte*)_Right) + 104));
			StringListAssign((std.vector_wstring*)(((byte*)self) + 132), (std.vector_wstring*)(((byte*)_Right) + 132));
			// The copy always gets its own date object. It is assigned only when the source holds
			// a handle.
			DateTimeConstruct((clsDateTime*)(((byte*)self) + 156));
			if ((*(int*)(((byte*)_Right) + 156)) != 0)
			{
				DateTimeAssign((clsDateTime*)(((byte*)self) + 156), (clsDateTime*)(((byte*)_Right) + 156));
			}
		}
	}

	// A node's link at offset: +0 left, +4 parent, +8 right (kept in 4 bytes, so not read through NodeLeft's _Node**).
	private static unsafe std._Tree_nod._Node* NodeLink(std._Tree_nod._Node* node, int offset)
	{
		return (std._Tree_nod._Node*)(*(int*)(((byte*)node) + offset));
	}

	// Moves a tree const_iterator to the next node in key order.
	internal static unsafe void MapConstIteratorMoveNext(std.map_int.const_iterator* self)
	{
		unchecked
		{
			std._Tree_nod._Node* node = MapConstIteratorNode(self);
			// The head, a nil node, cannot be advanced.
			if (*NodeIsNil(node) != 0)
			{
				_invalid_parameter_noinfo();
			}
			else if (*NodeIsNil(NodeLink(node, 8)) == 0)
			{
				// With a right subtree, the next node is its leftmost node.
				for (node = NodeLink(node, 8); *NodeIsNil(NodeLink(node, 0)) == 0; node = NodeLink(node, 0))
				{
				}
			}
			else
			{
				std._Tree_nod._Node* parent;
				// Otherwise climb while coming from a right child. The first ancestor reached from
				// the left is next; reaching nil gives the end.
				while ((*NodeIsNil(parent = NodeLink(node, 4)) == 0) && (node == NodeLink(parent, 8)))
				{
					node = parent;
				}
				node = parent;
			}
			(*(int*)(((byte*)self) + 4)) = (int)node;
		}
	}

	// Moves a tree const_iterator to the previous node in key order; from the head, to the rightmost.
	internal static unsafe void MapConstIteratorMovePrevious(std.map_int.const_iterator* self)
	{
		unchecked
		{
			std._Tree_nod._Node* node = MapConstIteratorNode(self);
			if (*NodeIsNil(node) != 0)
			{
				node = NodeLink(node, 8);
			}
			else if (*NodeIsNil(NodeLink(node, 0)) == 0)
			{
				// With a left subtree, the previous node is its rightmost node.
				for (node = NodeLink(node, 0); *NodeIsNil(NodeLink(node, 8)) == 0; node = NodeLink(node, 8))
				{
				}
			}
			else
			{
				std._Tree_nod._Node* parent;
				// Climb while coming from a left child. Reaching nil means node was the first one,
				// which is reported.
				while ((*NodeIsNil(parent = NodeLink(node, 4)) == 0) && (node == NodeLink(parent, 0)))
				{
					node = parent;
				}
				if (*NodeIsNil(parent) != 0)
				{
					_invalid_parameter_noinfo();
				}
				node = parent;
			}
			(*(int*)(((byte*)self) + 4)) = (int)node;
		}
	}

	// The held time in seconds since 1 January 0001: the inverse of DateTimeSetSeconds.
	internal static unsafe long DateTimeTotalSeconds(clsDateTime* self)
	{
		// The int at +0 is a GCHandle's IntPtr form, and its target is a boxed DateTime.
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)self);
		// Ticks are 100 ns, 10,000,000 per second, and the division truncates: 2 January 0001
		// gives 864,000,000,000 / 10,000,000 = 86,400.
		return ((System.DateTime)handle.Target).Ticks / System.TimeSpan.TicksPerSecond;
	}

	// clsFMPScriptItem's destructor.
	internal static unsafe void ScriptItemDestruct(clsFMPScriptItem* self)
	{
		unchecked
		{
			// Four strings at +8, +36, +64 and +92 end at 120, where the date handle sits.
			WideStringDestruct((std.wstring*)(((byte*)self) + 8));
			WideStringDestruct((std.wstring*)(((byte*)self) + 36));
			WideStringDestruct((std.wstring*)(((byte*)self) + 64));
			WideStringDestruct((std.wstring*)(((byte*)self) + 92));
			if ((*(int*)(((byte*)self) + 120)) != 0)
			{
				DateTimeDestruct((clsDateTime*)(((byte*)self) + 120));
			}
		}
	}
}
