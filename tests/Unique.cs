using System;
using Xunit;

// The tests share the database that db.sh makes: they run one after another, each on its own codes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Unique
{
	public static string Code()
	{
		return Guid.NewGuid().ToString("N").Substring(0, 8);
	}
}
