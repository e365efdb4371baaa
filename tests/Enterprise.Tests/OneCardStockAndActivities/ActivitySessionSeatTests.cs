/*
 * Tests the operations of tActivitySessionSeatService that save a whole tree of rows or run
 * batches, calling them over the channel from the shared StockAndActivitiesHost. Each result is
 * then checked by querying the database directly through FrameworkDb. Every test builds its own
 * random codes and session keys, so tests neither see nor disturb each other's rows in the shared
 * database. The statusCode and statusMessage fields only catch the out parameters; each call
 * overwrites them, so a test reads them just after the call it checks.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;

namespace Enterprise.Tests.OneCardStockAndActivities
{
    /// <summary>
    /// tActivitySessionSeatService's own operations through the host: a session's areas, seats, tickets and
    /// activity saved in one transaction, SQL lists run in one transaction, seat states set.
    /// </summary>
    [Collection("OneCardStockAndActivities")]
    public class ActivitySessionSeatTests
    {
        /// <summary>
        /// The host fixture is shared by all classes in the collection and holds the caller
        /// identity passed to each call.
        /// </summary>
        private readonly StockAndActivitiesHost host;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own channel.
        /// </summary>
        private readonly ItActivitySessionSeatService client;
        /// <summary>
        /// Targets for the out parameters of every call; only the value from the latest call is
        /// meaningful.
        /// </summary>
        private string statusCode, statusMessage;

        public ActivitySessionSeatTests(StockAndActivitiesHost host)
        {
            this.host = host;
            client = host.Client<ItActivitySessionSeatService>("tActivitySessionSeatService");
        }

        private static string NewCode()
        {
            // "A" plus 12 hex digits gives a 13-character code. The code doubles as the row key in
            // these tests.
            return "A" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        private static int Count(string sql, params object[] values)
        {
            // Returns the first column of the first row. Convert copes with COUNT(*) coming back
            // as long or int.
            return Convert.ToInt32(FrameworkDb.Query(sql, values).Rows[0][0]);
        }

        private static tActivitySessionSeatEntity Seat(string sessionId, string name)
        {
            // A seat linked only to its session, enabled and not deleted. PlaceAreaID is left
            // unset, so a save with an area must fill it in.
            return new tActivitySessionSeatEntity { Code = NewCode(), Name = name, ActivitySessionID = sessionId, Enabled = 1, DeletionStateCode = 0 };
        }

        [Fact]
        public void AreaIsAddedWithItsSeatsAndSavingItAgainReplacesThem()
        {
            string sessionId = NewCode();
            tActivitySessionAreaEntity area = new tActivitySessionAreaEntity { Code = NewCode(), Name = "池座", TActivitySessionId = sessionId };

            // Three seats are saved with the area in one call, and none of them names its area.
            string areaId = client.Add(host.User, area, new List<tActivitySessionSeatEntity> { Seat(sessionId, "1排1座"), Seat(sessionId, "1排2座"), Seat(sessionId, "1排3座") }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            // The key handed back is the area's Code, so later queries look the area up by that
            // value.
            Assert.Equal(area.Code, areaId);
            Assert.Equal("池座", FrameworkDb.Query("SELECT Name FROM tActivitySessionArea WHERE Id = @p0", areaId).Rows[0][0]);
            // All three seats now carry the area's key, which the service gave them.
            Assert.Equal(3, Count("SELECT COUNT(*) FROM tActivitySessionSeat WHERE PlaceAreaID = @p0", areaId));

            // Setting Id makes the second Add save over the same area instead of adding another.
            area.Id = areaId;
            area.Name = "楼座";
            client.Add(host.User, area, new List<tActivitySessionSeatEntity> { Seat(sessionId, "2排1座") }, out statusCode, out statusMessage);
            Assert.Equal("楼座", FrameworkDb.Query("SELECT Name FROM tActivitySessionArea WHERE Id = @p0", areaId).Rows[0][0]);
            Assert.Equal("2排1座", FrameworkDb.Query("SELECT Name FROM tActivitySessionSeat WHERE PlaceAreaID = @p0", areaId).Rows[0][0]);
            // Only the single seat of the second call is left, so saving again replaces the area's
            // seats rather than adding to them.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySessionSeat WHERE PlaceAreaID = @p0", areaId));
        }

        [Fact]
        public void AreaAndSeatsAreUpdatedAndUpdate2AddsTheNewSeats()
        {
            string sessionId = NewCode();
            tActivitySessionAreaEntity area = new tActivitySessionAreaEntity { Code = NewCode(), Name = "池座", TActivitySessionId = sessionId };
            tActivitySessionSeatEntity seat = Seat(sessionId, "1排1座");
            string areaId = client.Add(host.User, area, new List<tActivitySessionSeatEntity> { seat }, out statusCode, out statusMessage);
            // Add hands back only the area key, so the seat's key is read from the table.
            string seatId = (string)FrameworkDb.Query("SELECT Id FROM tActivitySessionSeat WHERE PlaceAreaID = @p0", areaId).Rows[0][0];

            area.Id = areaId;
            area.Name = "包厢";
            seat.Id = seatId;
            // The seat carries its key and area key so that Update can change the existing row.
            seat.PlaceAreaID = areaId;
            seat.Name = "1排9座";
            // Update also hands back the area key.
            Assert.Equal(areaId, client.Update(host.User, area, new List<tActivitySessionSeatEntity> { seat }, out statusCode, out statusMessage));
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal("包厢", FrameworkDb.Query("SELECT Name FROM tActivitySessionArea WHERE Id = @p0", areaId).Rows[0][0]);
            Assert.Equal("1排9座", FrameworkDb.Query("SELECT Name FROM tActivitySessionSeat WHERE Id = @p0", seatId).Rows[0][0]);

            tActivitySessionSeatEntity added = Seat(sessionId, "3排1座");
            added.PlaceAreaID = areaId;
            // The list holds the existing seat, which has a key, and a new one without a key.
            client.Update2(host.User, area, new List<tActivitySessionSeatEntity> { seat, added }, out statusCode, out statusMessage);
            // Two seats, not three: the existing seat was updated in place and only the new one
            // was inserted.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tActivitySessionSeat WHERE PlaceAreaID = @p0", areaId));
        }

        [Fact]
        public void SessionIsSavedWithItsTicketGroupsTicketsAreasAndSeats()
        {
            tActivitySessionEntity session = new tActivitySessionEntity { Code = NewCode(), Name = "晚场" };
            // Children point at the session's Code before anything is saved, because the session's
            // key is its Code.
            string sessionId = session.Code;
            var groups = new List<tActivitySessionTicketGroupEntity> { new tActivitySessionTicketGroupEntity { Code = NewCode(), Name = "早鸟", SessionID = sessionId } };
            var tickets = new List<tActivitySessionTicketEntity> { new tActivitySessionTicketEntity { Code = NewCode(), Name = "成人票", TActivitySessionID = sessionId } };
            var areas = new List<tActivitySessionAreaEntity> { new tActivitySessionAreaEntity { Code = NewCode(), Name = "池座", TActivitySessionId = sessionId } };
            var seats = new List<tActivitySessionSeatEntity> { Seat(sessionId, "1排1座"), Seat(sessionId, "1排2座") };

            // One Add saves the session with its ticket groups, tickets, areas and seats, and
            // hands back the session key.
            Assert.Equal(sessionId, client.Add(host.User, session, groups, tickets, areas, seats, out statusCode, out statusMessage));

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal("晚场", FrameworkDb.Query("SELECT Name FROM tActivitySession WHERE Id = @p0", sessionId).Rows[0][0]);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySessionTicketGroup WHERE SessionID = @p0", sessionId));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySessionTicket WHERE TActivitySessionID = @p0", sessionId));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySessionArea WHERE TActivitySessionId = @p0", sessionId));
            // Both seats are counted through their session link, since no area key was given to
            // them.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tActivitySessionSeat WHERE ActivitySessionID = @p0", sessionId));
        }

        [Fact]
        public void ActivityIsSavedWithItsSessionsAreasSeatsAndTicketsInUse()
        {
            tActivityEntity activity = new tActivityEntity { Code = NewCode(), Name = "音乐会" };
            tActivitySessionEntity session = new tActivitySessionEntity { Code = NewCode(), Name = "日场", ActivityID = activity.Code };
            var areas = new List<tActivitySessionAreaEntity> { new tActivitySessionAreaEntity { Code = NewCode(), Name = "池座", TActivitySessionId = session.Code } };
            var inUse = new List<tActivitySessionTicketInUseEntity> { new tActivitySessionTicketInUseEntity { Code = NewCode(), Name = "成人票", TActivitySessionID = session.Code } };

            // BatchAdd saves the activity with its sessions, areas, seats and tickets in use, and
            // hands back the activity's Code. The session is linked to the activity through
            // ActivityID.
            Assert.Equal(activity.Code, client.BatchAdd(host.User, activity, new List<tActivitySessionEntity> { session }, areas, new List<tActivitySessionSeatEntity> { Seat(session.Code, "1排1座") }, inUse, out statusCode, out statusMessage));

            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivity WHERE Id = @p0", activity.Code));
            // The session row keeps both its own Code as key and the activity link.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySession WHERE Id = @p0 AND ActivityID = @p1", session.Code, activity.Code));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySessionArea WHERE TActivitySessionId = @p0", session.Code));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySessionSeat WHERE ActivitySessionID = @p0", session.Code));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySessionTicketInUse WHERE TActivitySessionID = @p0", session.Code));
        }

        [Fact]
        public void SeatTypeTicketsAreArrangedWithTheirTicketsInUse()
        {
            string seatType = NewCode();
            var tickets = new List<tPlaceSeatTypeTicketEntity> { new tPlaceSeatTypeTicketEntity { Code = NewCode(), Name = "成人票", SeatTypeID = seatType }, new tPlaceSeatTypeTicketEntity { Code = NewCode(), Name = "学生票", SeatTypeID = seatType } };
            string sessionId = NewCode();
            var inUse = new List<tActivitySessionTicketInUseEntity> { new tActivitySessionTicketInUseEntity { Code = NewCode(), Name = "成人票", TActivitySessionID = sessionId } };

            // The result is the saved tickets' Codes joined by ";" in list order, for example two
            // tickets give "code1;code2".
            Assert.Equal(tickets[0].Code + ";" + tickets[1].Code, client.Add(host.User, tickets, inUse, out statusCode, out statusMessage));

            Assert.Equal(2, Count("SELECT COUNT(*) FROM tPlaceSeatTypeTicket WHERE SeatTypeID = @p0", seatType));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySessionTicketInUse WHERE TActivitySessionID = @p0", sessionId));
        }

        [Fact]
        public void SqlListRunsInOneTransaction()
        {
            string sessionId = NewCode();
            client.Add(host.User, new tActivitySessionAreaEntity { Code = NewCode(), Name = "池座", TActivitySessionId = sessionId }, new List<tActivitySessionSeatEntity> { Seat(sessionId, "1排1座"), Seat(sessionId, "1排2座") }, out statusCode, out statusMessage);
            // The session key is built into the SQL text. NewCode yields only letters and digits,
            // so it needs no quoting.
            string rename = "UPDATE tActivitySessionSeat SET Name = 'x' WHERE ActivitySessionID = '" + sessionId + "'";

            // The second statement names a table that does not exist. Its error reaches the client
            // as a FaultException.
            Assert.ThrowsAny<FaultException>(() => client.BatchSqlList(host.User, new List<string> { rename, "UPDATE NoSuchTable SET a = 1" }, out statusCode, out statusMessage));
            // No seat was renamed, which shows the first statement was rolled back with the failed
            // one.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tActivitySessionSeat WHERE ActivitySessionID = @p0 AND Name = 'x'", sessionId));

            // The result counts changed rows: one statement touching both seats gives "2".
            Assert.Equal("2", client.BatchSqlList(host.User, new List<string> { rename }, out statusCode, out statusMessage));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tActivitySessionSeat WHERE ActivitySessionID = @p0 AND Name = 'x'", sessionId));
        }

        [Fact]
        public void SetSeatStateChangesOnlyTheListedSeatsOfTheSession()
        {
            string sessionId = NewCode(), otherSessionId = NewCode();
            var seats = new List<tActivitySessionSeatEntity> { Seat(sessionId, "1排1座"), Seat(sessionId, "1排2座"), Seat(otherSessionId, "1排1座") };
            // An empty area list saves only the seats, two in one session and one in another.
            client.Add(host.User, new List<tActivitySessionAreaEntity>(), seats, out statusCode, out statusMessage);

            // The call names one seat of this session and one of the other session, and sets their
            // state to 3.
            string changed = client.SetSeatState(host.User, new tActivitySessionEntity { Id = sessionId }, new List<string> { seats[0].Code, seats[2].Code }, 3, out statusCode, out statusMessage);

            // "1": only the seat that belongs to the given session was changed.
            Assert.Equal("1", changed);
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(3, Convert.ToInt32(FrameworkDb.Query("SELECT BUsed FROM tActivitySessionSeat WHERE Id = @p0", seats[0].Code).Rows[0][0]));
            // Neither the unlisted seat nor the other session's seat carries state 3.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tActivitySessionSeat WHERE Id IN (@p0, @p1) AND BUsed = '3'", seats[1].Code, seats[2].Code));
        }
    }
}
