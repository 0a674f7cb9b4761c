// Variables (clsSingleVar), multi-variables (clsMultiVar = std.ar, a list of variables), the
// int-keyed tree (std.gk), dates (clsDateTime) and FileMaker script items (clsFMPScriptItem).
internal partial class Module1
{
	// clsSingleVar's destructor.
	private static unsafe void SingleVarDestroy(clsSingleVar* self)
	{
		unchecked
		{
			dgf((std.bd*)(((byte*)self) + 4));
			dgf((std.bd*)(((byte*)self) + 32));
			dgf((std.bd*)(((byte*)self) + 60));
			MultiVarMapDestruct((std.ar*)(((byte*)self) + 104));
			StringListTidy((std.bo*)(((byte*)self) + 132));
			if ((*(int*)(((byte*)self) + 156)) != 0)
			{
				DateTimeDestruct((clsDateTime*)(((byte*)self) + 156));
			}
		}
	}

	// Clears the list, destroying each variable; makes the head node of a list that has none.
	internal static unsafe void col(std.ar* self)
	{
		unchecked
		{
			byte* head = (byte*)(*(int*)(((byte*)self) + 20));
			if (head == null)
			{
				head = (byte*)@new(168U);
				(*(int*)(((byte*)self) + 20)) = (int)head;
			}
			else
			{
				byte* node = (byte*)(*(int*)head);
				while (node != head)
				{
					byte* next = (byte*)(*(int*)node);
					SingleVarDestroy((clsSingleVar*)(node + 8));
					delete((void*)node);
					node = next;
				}
			}
			(*(int*)head) = (int)head;
			(*(int*)(head + 4)) = (int)head;
			(*(int*)(((byte*)self) + 24)) = 0;
		}
	}

	internal static unsafe void cvb(clsMultiVar* self, clsMultiVar* _Right)
	{
		unchecked
		{
			if (self != _Right)
			{
				col((std.ar*)self);
				std.ar.at where = default(std.ar.at);
				std.ar.at first = default(std.ar.at);
				std.ar.at last = default(std.ar.at);
				(*(int*)(((byte*)&where) + 4)) = *(int*)(((byte*)self) + 20);
				MultiVarBegin(_Right, &first);
				(*(int*)(((byte*)&last) + 4)) = *(int*)(((byte*)_Right) + 20);
				cwb((std.ar*)self, where, first, last, default(std.forward_iterator_tag));
			}
		}
	}

	internal static unsafe std.ar.au* cvm(std.ar* self, std.ar.au* result, std.ar.at _Where)
	{
		unchecked
		{
			byte* node = (byte*)(*(int*)(((byte*)&_Where) + 4));
			if (node == (byte*)(*(int*)(((byte*)self) + 20)))
			{
				_invalid_parameter_noinfo();
			}
			byte* next = (byte*)(*(int*)node);
			byte* prev = (byte*)(*(int*)(node + 4));
			(*(int*)prev) = (int)next;
			(*(int*)(next + 4)) = (int)prev;
			SingleVarDestroy((clsSingleVar*)(node + 8));
			delete((void*)node);
			(*(int*)(((byte*)self) + 24)) -= 1;
			(*(int*)result) = *(int*)self;
			(*(int*)(((byte*)result) + 4)) = (int)next;
			return result;
		}
	}

	// Inserts copies of the variables in [_First, _Last) before _Where.
	internal static unsafe void cwb(std.ar* self, std.ar.at _Where, std.ar.at _First, std.ar.at _Last, std.forward_iterator_tag _Iter_cat)
	{
		unchecked
		{
			byte* where = (byte*)(*(int*)(((byte*)&_Where) + 4));
			byte* last = (byte*)(*(int*)(((byte*)&_Last) + 4));
			for (byte* node = (byte*)(*(int*)(((byte*)&_First) + 4)); node != last; node = (byte*)(*(int*)node))
			{
				byte* copy = (byte*)@new(168U);
				SingleVarConstruct(null, (clsSingleVar*)(copy + 8), (clsSingleVar*)(node + 8));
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
	internal static unsafe void cmt(clsSingleVar* self, clsSingleVar* _Right)
	{
		unchecked
		{
			(*(int*)self) = *(int*)_Right;
			dge((std.bd*)(((byte*)self) + 4), (std.bd*)(((byte*)_Right) + 4));
			dge((std.bd*)(((byte*)self) + 32), (std.bd*)(((byte*)_Right) + 32));
			dge((std.bd*)(((byte*)self) + 60), (std.bd*)(((byte*)_Right) + 60));
			(*(int*)(((byte*)self) + 88)) = *(int*)(((byte*)_Right) + 88);
			(*(double*)(((byte*)self) + 96)) = *(double*)(((byte*)_Right) + 96);
			cvb((clsMultiVar*)(((byte*)self) + 104), (clsMultiVar*)(((byte*)_Right) + 104));
			StringListAssign((std.bo*)(((byte*)self) + 132), (std.bo*)(((byte*)_Right) + 132));
			DateTimeConstruct((clsDateTime*)(((byte*)self) + 156));
			if ((*(int*)(((byte*)_Right) + 156)) != 0)
			{
				DateTimeAssign((clsDateTime*)(((byte*)self) + 156), (clsDateTime*)(((byte*)_Right) + 156));
			}
		}
	}

	// A node's link at offset: +0 left, +4 parent, +8 right (kept in 4 bytes, so not read through NodeLeft's _Node**).
	private static unsafe std.gp._Node* NodeLink(std.gp._Node* node, int offset)
	{
		return (std.gp._Node*)(*(int*)(((byte*)node) + offset));
	}

	// Moves a tree const_iterator to the next node in key order.
	internal static unsafe void cqc(std.gk.const_iterator* self)
	{
		unchecked
		{
			std.gp._Node* node = MapConstIteratorNode(self);
			if (*NodeIsNil(node) != 0)
			{
				_invalid_parameter_noinfo();
			}
			else if (*NodeIsNil(NodeLink(node, 8)) == 0)
			{
				for (node = NodeLink(node, 8); *NodeIsNil(NodeLink(node, 0)) == 0; node = NodeLink(node, 0))
				{
				}
			}
			else
			{
				std.gp._Node* parent;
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
	internal static unsafe void cqi(std.gk.const_iterator* self)
	{
		unchecked
		{
			std.gp._Node* node = MapConstIteratorNode(self);
			if (*NodeIsNil(node) != 0)
			{
				node = NodeLink(node, 8);
			}
			else if (*NodeIsNil(NodeLink(node, 0)) == 0)
			{
				for (node = NodeLink(node, 0); *NodeIsNil(NodeLink(node, 8)) == 0; node = NodeLink(node, 8))
				{
				}
			}
			else
			{
				std.gp._Node* parent;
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
	internal static unsafe long csv(clsDateTime* self)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)self);
		return ((System.DateTime)handle.Target).Ticks / System.TimeSpan.TicksPerSecond;
	}

	// clsFMPScriptItem's destructor.
	internal static unsafe void cxh(clsFMPScriptItem* self)
	{
		unchecked
		{
			dgf((std.bd*)(((byte*)self) + 8));
			dgf((std.bd*)(((byte*)self) + 36));
			dgf((std.bd*)(((byte*)self) + 64));
			dgf((std.bd*)(((byte*)self) + 92));
			if ((*(int*)(((byte*)self) + 120)) != 0)
			{
				DateTimeDestruct((clsDateTime*)(((byte*)self) + 120));
			}
		}
	}
}
