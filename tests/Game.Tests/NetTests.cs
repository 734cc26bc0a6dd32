/*
 * Tests billing, gift packs, the rank board, the TCP gateway, analytics and NetIO's packet
 * framing. A GameServer assembly is started once per process on free loopback ports, and every
 * test points the game at it through UseServer. Each test redirects Console output into a
 * StringWriter so the assertions can search the game's logs, and Dispose restores the console.
 * Until pumps frames in real time while a server reply is pending. The packet tests skip the
 * network and feed byte lists from Packet straight into NetIO.decode and mdecode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Billing and gift packs, the rank board over HTTP, the gateway over TCP, analytics, and the packet framing.</summary>
	public class NetTests : EngineTest, IDisposable
	{
		// The GameServer stand-in, run once in this process on free loopback ports.
		static readonly Lazy<(int http, int tcp)> server = new Lazy<(int, int)>(() =>
		{
			int http = FreePort(), tcp = FreePort();
			// The server's Main receives the HTTP and TCP ports as string arguments. The thread is
			// a background thread so it can't keep the test process alive.
			new Thread(() => Assembly.Load("GameServer").EntryPoint.Invoke(null, new object[] { new[] { http.ToString(), tcp.ToString() } })) { IsBackground = true }.Start();
			// This polls the TCP port up to 100 times, 50 ms apart (about 5 s), and returns either
			// way; a server that never came up shows as failures in the tests.
			for (int i = 0; i < 100; i++)
				try { new TcpClient("127.0.0.1", tcp).Dispose(); break; }
				catch (SocketException) { Thread.Sleep(50); }
			return (http, tcp);
		});

		static int FreePort()
		{
			// Port 0 makes the OS choose a free port, which is read and then released for the
			// server to bind.
			var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
			l.Start();
			int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		readonly TextWriter stdout = Console.Out;
		readonly StringWriter console = new StringWriter();

		public NetTests()
		{
			Console.SetOut(TextWriter.Synchronized(console));
			UseServer();
		}

		/// <summary>Points the game at the GameServer stand-in run in this process.</summary>
		internal static void UseServer()
		{
			Host.ServerUrl = "http://127.0.0.1:" + server.Value.http + "/index.php";
			Scenes.Gateway = "127.0.0.1:" + server.Value.tcp;
			// NetIO is a lazy singleton; clearing its private static _instance makes the next
			// NetIO.Instance connect to this gateway instead of reusing an older connection.
			typeof(NetIO).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);	// connect anew, to this server
		}

		public new void Dispose()
		{
			// This resets the paid-answer switch so a later test isn't charged as paid, then
			// restores the real console before the base cleanup.
			com.unity.util.AndroidUtil.PayAnswersPaid = false;
			Console.SetOut(stdout);
			base.Dispose();
		}

		/// <summary>A returning player (tutorial done, named) starts the game and reaches the menu.</summary>
		static void StartMenu()
		{
			LaunchReturningPlayer();
			Seconds(4.2f);
		}

		/// <summary>Runs frames in real time until an answer from the server has been handled.</summary>
		static void Until(Func<bool> done)
		{
			// This waits at most 500 rounds of one frame plus 10 ms, roughly 5 s or more, and
			// asserts at the end so a timeout fails the test.
			for (int i = 0; i < 500 && !done(); i++) { Frames(1); Thread.Sleep(10); }
			Assert.True(done());
		}

		static T Window<T>(string name) where T : Component => Host.Find(name).GetComponent<T>();

		[Fact]
		public void UnpaidShopPackGiftPackAndRevivePackCreditNothing()
		{
			StartMenu();
			int gold = GoldMgr.Instance.coin, jewels = JewelMgr.Instance.jewel;
			Host.Run("send StartPage OnStoreBtnClick");
			Host.Run("send Shop_StoreWindow(Clone) OnProfusionGift");
			Host.Run("send Shop_StoreWindow(Clone) OnSaveMePageBtn");
			giftControl.Instance.ShowGiftDlgControl(GiftLocation.Location_Revive);
			Frames(1);
			Host.Run("send ReviveGiftGuideDlag(Clone)/PayButton0 OnClick");
			Assert.Throws<ArgumentException>(() => Host.Run("send PayControl PayListener 1"));	// only the Java side answers a purchase

			Assert.Equal(gold, GoldMgr.Instance.coin);
			Assert.Equal(jewels, JewelMgr.Instance.jewel);
			Assert.Null(Host.Find("PropGiftShow(Clone)"));
			Assert.Null(Host.Find("BuyGoldOrDiamond(Clone)"));
			Assert.Null(Host.Find("ReviveGiftGuideDlag(Clone)"));
			// Splitting on the text yields one more piece than there are matches, so exactly two
			// "没有支付" lines were logged.
			Assert.Equal(2, console.ToString().Split("没有支付").Length - 1);
			Assert.Contains("未支付", console.ToString());
		}

		[Fact]
		public void PaidPacksCreditGoldAndJewelsAndThePopupShowsThem()
		{
			StartMenu();
			com.unity.util.AndroidUtil.PayAnswersPaid = true;
			int gold = GoldMgr.Instance.coin, jewels = JewelMgr.Instance.jewel;
			Host.Run("send StartPage OnClickZaixian");	// under 50 coins: the top-up window a match's revive page opens too
			Host.Run("send ShoopWindow(Clone) OnNewPlayerGift");
			Host.Run("send ShoopWindow(Clone) OnNewPlayerGift");	// the new-player pack is sold once
			// The second OnNewPlayerGift adds nothing: the totals rise only once, by 888 gold and
			// 8 jewels, and the += keeps those new totals for the checks below.
			Assert.Equal(gold += 888, GoldMgr.Instance.coin);
			Assert.Equal(jewels += 8, JewelMgr.Instance.jewel);
			Host.Run("send StartPage OnStoreBtnClick");
			Host.Run("send Shop_StoreWindow(Clone) OnProfusionGift");
			// The profusion gift adds 1888 gold and 68 jewels on top, and the popup lists the same
			// amounts.
			Assert.Equal(gold + 1888, GoldMgr.Instance.coin);
			Assert.Equal(jewels + 68, JewelMgr.Instance.jewel);
			Assert.Contains("Gold [\"×1888\"]", Host.Show("PropGiftShow(Clone)"));
			Assert.Contains("Diamond [\"×68\"]", Host.Show("PropGiftShow(Clone)"));

			Host.Run("send Shop_StoreWindow(Clone) OnSaveMePageBtn");	// revive code "0": the 10-jewel pack
			// 68 + 10 = 78 jewels over the starting total.
			Assert.Equal(jewels + 78, JewelMgr.Instance.jewel);
			Assert.Equal("diamondNumber [\"×10\"]", Host.Show("BuyGoldOrDiamond(Clone)/Diamond").Split('\n')[1].Trim());
			Assert.Null(Host.Find("BuyGoldOrDiamond(Clone)/Gold"));

			UIDlgMount.ShowDlg(UIDlagId.GiftBagDlg);
			Frames(1);
			Host.Run("send GiftBagDlag(Clone)/PayButton0 OnClick");
			Assert.Equal(jewels + 78 + 666, JewelMgr.Instance.jewel);
		}

		static string PostAsOtherDevice(string action, object p)
		{
			// P holds its own JSON serialized as a string inside the pack, and the whole message
			// is posted as the form field "data".
			string data = JsonMapper.ToJson(new MessageJson { username = "Tester", pack = new[] { new JsonPack { M = "User", A = action, P = JsonMapper.ToJson(p) } } });
			using var http = new HttpClient();
			// .Result blocks until the reply arrives, and EnsureSuccessStatusCode throws on any
			// non-success status.
			return http.PostAsync(Host.ServerUrl, new FormUrlEncodedContent(new Dictionary<string, string> { { "data", data } })).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
		}

		/// <summary>The score the server holds for this device, read from its rank reply.</summary>
		internal static int StoredScore() =>
			int.Parse(JsonMapper.ToObject<rankRecevive>(PostAsOtherDevice("rank", new PackP { lv = 1, did = UserInfo.UserID }).Substring(1)).Ranks.Single(r => r.did == UserInfo.UserID).score);

		[Fact]
		public void RankBoardShowsStoredPlayersInScoreOrderWithOwnRow()
		{
			// This seeds two other players, Alice at 53 and Bob at 5. The expected order puts this
			// device between them, at rank 2.
			PostAsOtherDevice("login", new PackP { name = "Alice", icon = "RoleIcon_3", lv = 1, did = "alice" });
			PostAsOtherDevice("uploadScore", new scoreSend { did = "alice", score = 53 });
			PostAsOtherDevice("login", new PackP { name = "Bob", icon = "RoleIcon_5", lv = 1, did = "bob" });
			PostAsOtherDevice("uploadScore", new scoreSend { did = "bob", score = 5 });
			StartMenu();
			Until(() => LoginGlobe.Instance.Connected);	// login after the score upload UIStartPage sent first

			Host.Run("send StartPage OnRankBtnClick");
			UIRankWindow rank = Window<UIRankWindow>("RankWindow(Clone)");
			Until(() => rank.pageGo.activeSelf);
			Assert.Equal(new[] { "Alice", UserInfo.AvatarName, "Bob" }, rank.rankList.Take(3).Select(r => r.name.text));
			Assert.Equal(new[] { "钻石3", "青铜1", "青铜1" }, rank.rankList.Take(3).Select(r => r.lvDesc.text));
			// The rank reply also fills the start page's side list, whose first entry carries
			// Alice's icon.
			Assert.Equal("RoleIcon_3", UIManager.Instance.startPage.GetComponent<UIStartPage>().ranklistLeft[0].spriteName);
			Assert.Equal("2", rank.playerRankIndex.text);
			Assert.Equal(UserInfo.AvatarHead, rank.playerHead.spriteName);
		}

		[Fact]
		public void GatewayAnswersTheRequestSentAtStartAndTheHandlerDecodesIt()
		{
			StartMenu();
			// The handler logs the URL it decoded from the gateway reply; seeing it means the
			// reply was handled.
			Until(() => console.ToString().Contains("：http://127.0.0.1:" + server.Value.http + "/"));
			string log = console.ToString();	// SerializeUtil logs each field GateWayHandler decodes
			Assert.Contains("：127.0.0.1" + Environment.NewLine, log);
			Assert.Contains("：" + server.Value.tcp + Environment.NewLine, log);
			Assert.Contains("状态：1" + Environment.NewLine, log);
			// No decoded messages remain queued.
			Assert.Empty(NetIO.Instance.messages);
		}

		[Fact]
		public void AGatewayClosingTheConnectionEndsTheReceiving()
		{
			var gateway = new TcpListener(System.Net.IPAddress.Loopback, 0);
			gateway.Start();
			NetIO.ip = "127.0.0.1";
			NetIO.port = ((System.Net.IPEndPoint)gateway.LocalEndpoint).Port;
			Assert.NotNull(NetIO.Instance);	// connects
			gateway.AcceptTcpClient().Close();	// the server closes it gracefully: the receive reads 0 bytes
			gateway.Stop();
			Until(() => { lock (Console.Out) return console.ToString().Contains("远程服务器主动断开连接"); });	// the log is read between the socket thread's writes
			// The log holds exactly one line reading "0", the single zero-length read.
			Assert.Single(console.ToString().Split(Environment.NewLine), "0");	// no further receive posted
		}

		[Fact]
		public void OfflineMatchEndSendsItsAnalyticsEvent()
		{
			StartMenu();
			Assert.True(TalkingDataGA.sessionRunning);
			// Events from the launch are cleared so that only the offline match's end event
			// remains.
			TalkingDataGA.events.Clear();
			Host.Run("send StartPage OnClickLixian");
			Seconds(5);
			Host.Run("send IngamePage PauseGame");
			Host.Run("send OptionPage ToMain");
			Seconds(1);
			Assert.Equal("lixian", Assert.Single(TalkingDataGA.events).Key);
			Assert.True(TalkingDataGA.events[0].Value.ContainsKey("Time"));
		}

		/// <summary>
		/// This builds a big-endian 2-byte length that counts the 4 header bytes, then a big-endian
		/// 2-byte type, then the body. Packet(60000, 1, 2, 3) gives 0x00 0x07 0xEA 0x60 1 2 3.
		/// </summary>
		static byte[] Packet(ushort type, params byte[] body) =>
			new byte[] { (byte)((body.Length + 4) >> 8), (byte)(body.Length + 4), (byte)(type >> 8), (byte)type }.Concat(body).ToArray();

		[Fact]
		public void SplitPacketWaitsForItsRestThenDecodes()
		{
			byte[] packet = Packet(60000, 1, 2, 3);
			// Five bytes are the header plus one body byte, short of the 7 declared; decode
			// returns null and leaves all 5 in the cache.
			var cache = new List<byte>(packet.Take(5));
			Assert.Null(NetIO.decode(ref cache));
			Assert.Equal(5, cache.Count);

			cache.AddRange(packet.Skip(5));
			SocketModel model = NetIO.mdecode(NetIO.decode(ref cache));
			Assert.Equal(Protocol.Type_GameServer, model.type);
			Assert.Equal(new byte[] { 1, 2, 3 }, model.message);
			// Decoding consumed exactly the 7 bytes of the packet.
			Assert.Empty(cache);
		}

		[Fact]
		public void JoinedPacketsDecodeOneAtATimeAndAnEmptyBodyGivesNoMessage()
		{
			// This concatenates a 6-byte packet, a 4-byte header-only packet of type 7, and the
			// first 3 bytes of a third packet, which is too few even for a header.
			var cache = new List<byte>(Packet(60000, 9, 8).Concat(Packet(7)).Concat(Packet(60000, 5).Take(3)));
			Assert.Equal(new byte[] { 9, 8 }, NetIO.mdecode(NetIO.decode(ref cache)).message);
			SocketModel empty = NetIO.mdecode(NetIO.decode(ref cache));
			Assert.Equal(7, empty.type);
			Assert.Null(empty.message);
			Assert.Null(NetIO.decode(ref cache));
			// The 3 partial bytes stay cached for the next read.
			Assert.Equal(3, cache.Count);
		}
	}
}
