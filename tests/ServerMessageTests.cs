/*
 * Checks that each server message, written with Write, reads back through its BinaryReader
 * constructor to an equal object. RoundTrip consumes the leading type byte itself, then requires
 * the reader to consume every remaining byte. Same compares the two messages recursively over
 * public fields and sequences. One test also checks a variable-length encoding through the written
 * length; the other checks that an empty hash and a name with a line break are rejected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DalvaNix.Server;
using Xunit;

public class ServerMessageTests
{
    // Writes the message, checks its first byte is its type, reads the rest back with the reader
    // ctor and compares every public field; returns the written length.
    static long RoundTrip(ServerBaseMessage message, Func<BinaryReader, ServerBaseMessage> read)
    {
        MemoryStream stream = new MemoryStream();
        message.Write(new BinaryWriter(stream));
        stream.Position = 0;
        BinaryReader reader = new BinaryReader(stream);
        // Reader constructors expect the stream positioned after the type byte, so the byte is
        // read and checked here first.
        Assert.Equal((byte)message.messageType, reader.ReadByte());
        ServerBaseMessage back = read(reader);
        // The reader must stop exactly at the end of what was written: no bytes left over and none
        // read past.
        Assert.Equal(stream.Length, stream.Position);
        Same(message, back);
        return stream.Length;
    }

    /// <summary>
    /// Null, strings and value types are compared with Equals; sequences are compared element by
    /// element; any other object is compared field by field through its public fields.
    /// </summary>
    static void Same(object a, object b)
    {
        if (a == null || b == null || a is string || a is ValueType)
            Assert.Equal(a, b);
        else if (a is IEnumerable)
        {
            object[] x = ((IEnumerable)a).Cast<object>().ToArray(), y = ((IEnumerable)b).Cast<object>().ToArray();
            Assert.Equal(x.Length, y.Length);
            for (int i = 0; i < x.Length; i++)
                Same(x[i], y[i]);
        }
        else
            foreach (var field in a.GetType().GetFields())
                Same(field.GetValue(a), field.GetValue(b));
    }

    [Fact]
    public void ServerMessages_EachReadsBackWhatItWrote()
    {
        // Only slots 0 and 7 are filled; the other ten stay null and must come back null.
        var players = new StartGameMessage.GamePlayer[12];
        players[0] = new StartGameMessage.GamePlayer(true, StartGameMessage.GamePlayer.Types.Human, StartGameMessage.GamePlayer.Status.Ok, 1, 2, "Ann", 10, 0, "logo");
        players[7] = new StartGameMessage.GamePlayer(false, StartGameMessage.GamePlayer.Types.Computer, StartGameMessage.GamePlayer.Status.Connecting, 3, 4, "Bot", 0, 2, "");
        RoundTrip(new StartGameMessage(5, 30, 300, players), r => new StartGameMessage(r));

        // The numbers sit at the edges of the byte, ushort, int and uint ranges, so each field's
        // width and sign are exercised.
        RoundTrip(new ServerStatusMessage(new DateTime(2020, 5, 1, 8, 0, 0), true, 2, 5,
            254, 255, 65534, 65535, 70000, 0, int.MaxValue, uint.MaxValue - 1L, uint.MaxValue, 1L << 32, long.MaxValue),
            r => new ServerStatusMessage(r));

        // Each part carries only its own fields, and the other part's fields stay null.
        RoundTrip(new SetOwnPlayerProfileMessage(SetOwnPlayerProfileMessage.SentTypes.SentPart1, "logo", "web", "clan",
            null, null, null, null, PlayerProfileMessage.CountryTypes.Global), r => new SetOwnPlayerProfileMessage(r));
        RoundTrip(new SetOwnPlayerProfileMessage(SetOwnPlayerProfileMessage.SentTypes.SentPart2, null, null, null,
            "one", "two", "", "four", PlayerProfileMessage.CountryTypes.Global), r => new SetOwnPlayerProfileMessage(r));

        // noon UTC is 500 beats; the daylight flag adds an hour
        var noon = new DateTime(2020, 1, 15, 12, 0, 0, DateTimeKind.Utc).ToLocalTime();
        var time = new ServerTimeMessage(noon, true, 1, 2);
        RoundTrip(time, r => new ServerTimeMessage(r));
        Assert.Equal(541.66, time.InternetTime, 2);
        Assert.Equal(500.0, new ServerTimeMessage(noon, false, 1, 2).InternetTime, 2);

        RoundTrip(new SetListeningModesMessage(SetListeningModesMessage.ListeningModes.ListenForGameListUpdate), r => new SetListeningModesMessage(r));
        RoundTrip(new UpdateGameMessage(new GameListGameChanged(42, ListUpdateTypes.RemoveFromList)), r => new UpdateGameMessage(r));
        RoundTrip(new SubmitResetKeyAndNewPasswordMessage("Ann", "key", new byte[] { 1, 2, 3 }), r => new SubmitResetKeyAndNewPasswordMessage(r));

        // type, count and the first length take one byte each; 300 takes the marker and 4 bytes
        long length = RoundTrip(new ServerGameTurnMessage(new List<byte[]> { new byte[] { 9, 8, 7 }, new byte[300] }), r => new ServerGameTurnMessage(r));
        // The total is 1 type + 1 count + 1 length + 3 data bytes + 5 for the marker and four-byte
        // length + 300 data bytes.
        Assert.Equal(1 + 1 + 1 + 3 + 5 + 300, length);
    }

    [Fact]
    public void ServerMessages_ResetKeyRejectsEmptyHashAndForbiddenName()
    {
        MemoryStream stream = new MemoryStream();
        new SubmitResetKeyAndNewPasswordMessage("Ann", "key", new byte[0]).Write(new BinaryWriter(stream));
        // Position 1 skips the type byte, as RoundTrip does, before the reader constructor rejects
        // the empty hash.
        stream.Position = 1;
        Assert.Throws<NoNullAllowedException>(() => new SubmitResetKeyAndNewPasswordMessage(new BinaryReader(stream)));
        // The writing constructor rejects a name containing a line break.
        Assert.Throws<ArgumentException>(() => new SubmitResetKeyAndNewPasswordMessage("An\nn", "key", new byte[] { 1 }));
    }
}
