/*
 * Checks several of the plugin's low-level helpers on blocks from @new laid out by hand: the
 * MT19937 reload and seeding, the MD5 context start, file-spec path handling, stream seeking and
 * the pending-character flush of a file stream. The last test checks how managed network objects
 * are reached through GCHandles stored as ints. Each test reads fixed byte offsets, so a change to
 * a layout in Module1 must be matched here.
 */
using Xunit;

public unsafe class PluginTests
{
	[Fact]
	public void MTRandReloadMatchesMT19937()
	{
		uint* state = (uint*)Module1.@new(2504U);
		state[0] = 5489U;
		for (uint i = 1U; i < 624U; i++)
		{
			// This is the standard MT19937 initialisation from seed 5489, so the first tempered
			// output after reload must equal the reference value 3499211612.
			state[i] = 1812433253U * (state[i - 1] ^ (state[i - 1] >> 30)) + i;
		}
		Module1.MTRandReload((MTRand*)state);
		uint y = state[0];
		// The four shifts and masks are MT19937's tempering, applied here because the test reads
		// the raw word.
		y ^= y >> 11;
		y ^= (y << 7) & 0x9d2c5680U;
		y ^= (y << 15) & 0xefc60000U;
		Assert.Equal(3499211612U, y ^ (y >> 18));
		// After reload, the int at 2500 holds 624 and the int at 2496 holds the state's own
		// address.
		Assert.Equal(new[] { 624, (int)state }, new[] { *(int*)((byte*)state + 2500), *(int*)((byte*)state + 2496) });
	}

	[Fact]
	public void MTRandSeedFillsAFreshStateEachTime()
	{
		MTRand* first = (MTRand*)Module1.@new(2504U), second = (MTRand*)Module1.@new(2504U);
		Module1.MTRandSeed(first);
		Module1.MTRandSeed(second);
		Assert.Equal(new[] { 624, (int)first }, new[] { *(int*)((byte*)first + 2500), *(int*)((byte*)first + 2496) });
		// Two seedings in a row must not give the same first word.
		Assert.NotEqual(*(uint*)first, *(uint*)second);
	}

	[Fact]
	public void Md5AltInitSetsTheWords()
	{
		int* context = (int*)Module1.@new(88U);
		// Words 4 and 5 are preset to 9 so that the assertion shows init zeroes them.
		context[4] = context[5] = 9;
		Module1.md5_AltInit((md5ctx_t*)context);
		// The first and fourth expected words differ from the usual MD5 start values 0x67452301
		// and 0x10325476.
		Assert.Equal(new[] { 0x67452310, unchecked((int)0xefcdab89), unchecked((int)0x98badcfe), 0x01325476, 0, 0 }, new[] { context[0], context[1], context[2], context[3], context[4], context[5] });
	}

	[Fact]
	public void FileSpecsSetCopyAndClear()
	{
		XFileSpec* spec = (XFileSpec*)Module1.@new(192U), copy = (XFileSpec*)Module1.@new(192U);
		// An empty path is refused.
		Assert.False(Module1.FileSpecSetPath(spec, H.W("")));
		Assert.True(Module1.FileSpecSetPath(spec, H.W("/Users/me\\notes.txt")));
		Assert.Equal("/Users/me\\notes.txt", H.S(Module1.FileSpecGetPath(spec)));
		// The spec's first 24 bytes are a string list of path parts. Both "/" and "\" separate
		// parts, and the empty piece before the leading "/" is dropped.
		Assert.Equal("Users|me|notes.txt", H.Join((std.vector_wstring*)spec));
		Module1.WideStringAssign((std.wstring*)((byte*)copy + 24), H.W("old"));
		Module1.FileSpecCopy(copy, spec);
		Assert.Equal("Users|me|notes.txt", H.Join((std.vector_wstring*)copy));
		// The copy gets the parts but not the path: its "old" path at offset 24 reads empty
		// afterwards.
		Assert.Equal("", H.S(Module1.FileSpecGetPath(copy)));
		for (int i = 80; i <= 164; i += 28)
		{
			Module1.WideStringAssign((std.wstring*)((byte*)spec + i), H.W("part"));
		}
		// ClearParts empties the four wstrings at 80, 108, 136 and 164, but the path stays as it
		// was.
		Module1.FileSpecClearParts(spec);
		Assert.Equal("", H.S((std.wstring*)((byte*)spec + 80)) + H.S((std.wstring*)((byte*)spec + 164)));
		Assert.Equal("/Users/me\\notes.txt", H.S(Module1.FileSpecGetPath(spec)));
	}

	[Fact]
	public void StreamSeekClampsAtTheEnds()
	{
		XStream* stream = (XStream*)Module1.@new(80U);
		*(long*)((byte*)stream + 8) = 100L;
		long Seek(long pos, int dir) { Module1.StreamSeek(stream, pos, dir); return *(long*)((byte*)stream + 16); }
		// The length is 100 at offset 8 and the position is at 16. Results are clamped to 0 to
		// 100: Seek(500, 0) gives 100, and Seek(-500, 2) from 90 gives 0. Direction 2 moves from
		// the current position, so Seek(20, 2) from 0 gives 20 and Seek(-10, 2) from 100 gives 90.
		Assert.Equal(new[] { 10L, 100L, 70L, 0L, 20L, 100L, 90L, 0L }, new[] { Seek(10, 0), Seek(500, 0), Seek(30, 1), Seek(-500, 1), Seek(20, 2), Seek(500, 2), Seek(-10, 2), Seek(-500, 2) });
		Assert.False(Module1.StreamIsAtEnd(stream));
		Seek(0, 1);
		// Seek(0, 1) moves to the end, as StreamIsAtEnd then reports.
		Assert.True(Module1.StreamIsAtEnd(stream));
	}

	[Fact]
	public void FileStreamFlushWritesThePendingCharacter()
	{
		string path = System.IO.Path.GetTempFileName();
		byte* stream = (byte*)Module1.@new(348U);
		*(int*)(stream + 332) = H.Handle(null);
		var file = new System.IO.FileStream(path, System.IO.FileMode.Create);
		Module1.SetFileStream((gcroot_FileStream*)(stream + 332), file);
		stream[328] = 1;
		*(int*)(stream + 336) = 1;
		*(int*)(stream + 324) = 1;
		*(int*)(stream + 340) = 'A';
		Module1.FileStreamFlushPending((XFileStream*)stream);
		// The second flush writes nothing, because the first one cleared the pending 'A'.
		Module1.FileStreamFlushPending((XFileStream*)stream);
		*(int*)(stream + 324) = 2;
		stream[329] = 1;
		*(int*)(stream + 344) = 0x20AC;
		// With the int at 324 set to 2 and the flag at 329 set, the pending 0x20AC is written as
		// two bytes, low first (AC then 20).
		Module1.FileStreamFlushPending((XFileStream*)stream);
		Module1.FileStreamFlushPending((XFileStream*)stream);
		file.Dispose();
		Module1.FreeFileStreamHandle((gcroot_FileStream*)(stream + 332));
		Assert.Equal(new byte[] { 0x41, 0xAC, 0x20 }, System.IO.File.ReadAllBytes(path));
		// After the flushes and FreeFileStreamHandle, the pending character, the flag at 329 and
		// the handle slot at 332 all read 0.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { *(int*)(stream + 340), (int)stream[329], *(int*)(stream + 332) });
		System.IO.File.Delete(path);
	}

	[Fact]
	public void NetworkHandlesGiveTheirObjects()
	{
		var tcp = new System.Net.Sockets.TcpClient();
		var udp = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
		var ssl = new System.Net.Security.SslStream(new System.IO.MemoryStream());
		var events = new clsWinSocketEvents();
		var bytes = new byte[] { 1, 2 };
		int* protocol = (int*)Module1.@new(344U);
		// Ints 83 to 85 are byte offsets 332 to 340, where the protocol object keeps its TCP, UDP
		// and SSL handles.
		protocol[83] = H.Handle(tcp);
		protocol[84] = H.Handle(udp);
		protocol[85] = H.Handle(ssl);
		int* handles = (int*)Module1.@new(20U);
		handles[0] = protocol[83];
		handles[1] = protocol[84];
		handles[2] = protocol[85];
		handles[3] = H.Handle(events);
		handles[4] = H.Handle(bytes);
		Assert.Same(tcp, Module1.ProtocolGetTcpClient((clsGenericProtocol*)protocol));
		Assert.Same(udp, Module1.ProtocolGetUdpClient((clsGenericProtocol*)protocol));
		Assert.Same(ssl, Module1.ProtocolGetSslStream((clsGenericProtocol*)protocol));
		Assert.Same(tcp, Module1.GetTcpClient((gcroot_TcpClient*)handles));
		Assert.Same(udp, Module1.GetUdpClient((gcroot_UdpClient*)(handles + 1)));
		Assert.Same(ssl, Module1.GetSslStream((gcroot_SslStream*)(handles + 2)));
		Assert.Same(events, Module1.GetSocketEvents((gcroot_clsWinSocketEvents*)(handles + 3)));
		Assert.Same(bytes, Module1.GetByteArray((gcroot_ByteArray*)(handles + 4)));
		// Binding the UDP client to loopback port 0 takes whatever port is free. It is closed here
		// so that port is released.
		udp.Close();
	}
}
