/*
 * Checks that a category read through GetModelByCache keeps its old name after a database update
 * while GetModel returns the new one, and that an unknown id gives null.
 */
using EVBEVO.BLL;
using Xunit;

public class CacheTests
{
	[Fact]
	public void ModelCacheKeepsCopyUntilItExpires()
	{
		var bll = new CY_Leibie();
		int id = bll.Add(new EVBEVO.Model.CY_Leibie { BigCode = Unique.Code(), Name = "旧" });
		Assert.Equal("旧", bll.GetModelByCache(id).Name);
		var model = bll.GetModel(id);
		model.Name = "新";
		bll.Update(model);
		Assert.Equal("旧", bll.GetModelByCache(id).Name);
		Assert.Equal("新", bll.GetModel(id).Name);
		Assert.Null(bll.GetModelByCache(-1));
	}
}
