/*
 * Tests the FileMan date pieces with xUnit. The server tests send typed text through
 * StandInSession, which answers FileMan text that FMDateTimeParser then reads. The midnight
 * wrapper and its helper then take back the second that the session adds to a given midnight.
 */
using System;
using Bramelio.FMDateTime.VC;
using CIA_CSS;
using Xunit;

public class FMDateTimeTests
{
    [Theory]
    [InlineData("2007-03-14 00:00:00", "3070314")]
    [InlineData("2007-03-14 10:00:00", "3070314.1")]
    [InlineData("2007-03-14 09:30:00", "3070314.093")]
    [InlineData("2007-03-14 10:30:15", "3070314.103015")]
    public void Format_writes_date_and_drops_trailing_time_zeros(string date_time, string expected)
    {
        // Years count from 1700, so 2007 becomes 307. A time of 09:30:00 becomes 093000 and trims
        // to 093, and midnight gives no fraction.
        Assert.Equal(expected, new FMDateTimeFormatter().Format(DateTime.Parse(date_time)));
    }

    [Theory]
    [InlineData("3070314.103015", "2007-03-14 10:30:15")]
    [InlineData("3070314.093", "2007-03-14 09:30:00")]
    [InlineData("307", "2007-01-01 00:00:00")]
    [InlineData("3070000", null)]
    [InlineData("3070314.25", null)]
    [InlineData("not a date", null)]
    [InlineData("", null)]
    public void FMParser_reads_fileman_text_or_gives_null(string text, string expected)
    {
        // A bare 307 reads as January 1, while a zero month or day, or hour 25, gives null.
        Assert.Equal(expected == null ? (DateTime?)null : DateTime.Parse(expected),
                     new FMDateTimeParser().Parse(text));
    }

    [Fact]
    public void ServerParser_reads_typed_text_through_the_server_until_disposed()
    {
        var parser = new ServerFMDateTimeParser(new StandInSession(), new FMDateTimeParser());

        // The session answers 3070314.093, which reads back as 09:30.
        Assert.Equal(new DateTime(2007, 3, 14, 9, 30, 0), parser.Parse("3/14/2007@9:30"));
        // February 30 fails the session's day check, so it answers empty text.
        Assert.Null(parser.Parse("2/30/2024"));
        Assert.Null(parser.Parse(""));

        parser.Dispose();
        Assert.Throws<InvalidOperationException>(() => parser.Parse("3/14/2007"));
    }

    [Fact]
    public void MidnightQuirkParser_takes_back_the_second_added_to_a_given_midnight()
    {
        var inner = new ServerFMDateTimeParser(new StandInSession(), new FMDateTimeParser());
        var parser = new MidnightQuirkFMDateTimeParser(inner);

        // The session answers second 1 for this midnight, and the wrapper turns it back to
        // 00:00:00.
        Assert.Equal(new DateTime(2007, 3, 14, 0, 0, 0), parser.Parse("3/14/2007@00:00"));
        Assert.Equal(new DateTime(2007, 3, 14, 10, 30, 0), parser.Parse("3/14/2007@10:30"));

        parser.Dispose();
        // Calling Dispose twice must not throw, and it also disposes the inner parser.
        parser.Dispose();
        Assert.Throws<InvalidOperationException>(() => inner.Parse("3/14/2007"));
        Assert.Throws<InvalidOperationException>(() => parser.Parse("3/14/2007"));
    }

    [Theory]
    [InlineData("3/14/2007@0:0", "2007-03-14 00:00:01", "2007-03-14 00:00:00")]
    [InlineData("3/14/2007@0:0:1", "2007-03-14 00:00:01", "2007-03-14 00:00:01")]
    [InlineData("3/14/2007@10:00", "2007-03-14 10:00:00", "2007-03-14 10:00:00")]
    [InlineData("", "2007-03-14 00:00:01", "2007-03-14 00:00:01")]
    [InlineData("3/14/2007@0:0", null, null)]
    public void Helper_fixes_only_second_one_when_text_ends_in_a_zero_field(string text, string parsed, string expected)
    {
        // Only text ending in a zero field, such as 0:0, loses second 1.
        Assert.Equal(expected == null ? (DateTime?)null : DateTime.Parse(expected),
                     DateTimeParsingBugHelper.GetProperDateTime(text, parsed == null ? (DateTime?)null : DateTime.Parse(parsed)));
    }
}
