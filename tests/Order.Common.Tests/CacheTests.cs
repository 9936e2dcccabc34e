/*
 * Exercises two in-memory stores. One is the reduction-list cache, keyed by reduction ID. The
 * other is the forum message's reply count, which follows replies saved with ReplyTo pointing at
 * the topic.
 */
using System;
using Xunit;

namespace Order.Common.Tests
{
	public class CacheTests
	{
		[Fact]
		public void ReductionListCache_KeepsRowsByReductionUntilCleared()
		{
			var cache = new ReductionListCachedData();
			Assert.True(cache.IsEmpty);
			// The first row goes in under a boxed int key with a DBNull limitation. It is later
			// found by 5L and by 5, so keys of different numeric types meet, and the DBNull
			// limitation reads back as null.
			cache.Add((object)5, 2, "Предупреждение", DBNull.Value, (short)3, "Подача заявок");
			cache.Add(6, 0, null, "Ограничение", 1, null);

			Assert.False(cache.IsEmpty);
			var data = cache.TryGetData(5L);
			Assert.Equal(2, data.WarningID);
			Assert.Null(data.Limitation);
			Assert.Equal(3, data.ProcedureStageID);
			Assert.Equal("Подача заявок", data.ProcedureStage);
			Assert.Null(cache.TryGetData(7));
			// A DBNull key gives null rather than an exception.
			Assert.Null(cache.TryGetData(DBNull.Value));

			cache.Clear();
			Assert.True(cache.IsEmpty);
			Assert.Null(cache.TryGetData(5));
		}

		[Fact]
		public void ForumMessage_RepliesCount_CountsStoredReplies()
		{
			var topic = new ForumMessage { Author = "Автор темы", Text = "Вопрос" };
			topic.Save();
			Assert.Equal(0, topic.RepliesCount);
			new ForumMessage { Author = "Первый", Text = "Ответ", ReplyTo = topic }.Save();
			new ForumMessage { Author = "Второй", Text = "Ещё ответ", ReplyTo = topic }.Save();

			Assert.Equal(2, topic.RepliesCount);
		}
	}
}
