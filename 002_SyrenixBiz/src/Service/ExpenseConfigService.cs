/*
 * Forwards expense-item listing, adding and deleting to ExpenseConfigHttpService. Each reply goes
 * to RemoteResults, which turns transport, HTTP and business-code failures into failed BizVo
 * results.
 */
namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote.RDTO;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the expense item (收支项目) remote service and turns its responses into BizVo results.
    /// </summary>
    [InjectService]
    public class ExpenseConfigService
    {
        [InjectProperty]
        public ExpenseConfigHttpService ExpenseConfigHttpService { get; set; }

        /**
         * 某一收支类型的项目列表 - 不分页
         */
        public BizVo<List<ExpenseConfigVo>> GetListSimple(int expenseType)
        {
            // The first SimpleList argument is always null; only the expense type filters the
            // list. A missing Sort becomes 0, so sorting on the page never meets a null.
            return RemoteResults.MapList(this.ExpenseConfigHttpService.SimpleList(null, expenseType), item => new ExpenseConfigVo
            {
                Id = item.Id,
                Name = item.Name,
                Type = item.Type,
                Icon = item.Icon,
                Sort = item.Sort ?? 0
            });
        }

        /**
         * 新增收支项目
         */
        public BizVo AddExpenseConfig(string name, int expenseType, string iconId)
        {
            // The caller gets only the outcome: success, or the server's code and message.
            return RemoteResults.ToBizVo(this.ExpenseConfigHttpService.Add(new AddExpenseConfigRDTO { Name = name, Type = expenseType, IconId = iconId }));
        }

        /**
         * 删除收支项目
         */
        public BizVo RemoveExpenseConfig(string id)
        {
            // The item is identified by id alone. Any failure comes back as a failed BizVo, not as
            // an exception.
            return RemoteResults.ToBizVo(this.ExpenseConfigHttpService.Del(id));
        }
    }
}
