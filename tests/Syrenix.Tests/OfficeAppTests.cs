/*
 * Exercises the office features (notepad, phone book, SMS groups, reminders, tally and expenses)
 * through the GBiz service facades against the shared "Server" fixture. Each test calls
 * fixture.SignUp() before touching any service. Its Single() and list-order assertions count on
 * that fresh data and not on anything earlier tests added. Local services return a BizVo whose
 * Flag, Code and Mistake are checked, and Code 1001 marks a refusal. The remote HTTP services wrap
 * the same shape in Body, and Body.Code 1000 marks success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Service;
using Syrenix.Biz.Support;
using Xunit;

namespace Syrenix.Tests
{
    [Collection("Server")]
    public class OfficeAppTests
    {
        /// <summary>
        /// Collection fixture shared by every test in the "Server" collection; its SignUp gives
        /// each test a fresh signed-in account.
        /// </summary>
        private readonly ServerFixture fixture;

        /// <summary>
        /// xUnit passes in the collection's single ServerFixture instance rather than building one
        /// per test.
        /// </summary>
        public OfficeAppTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Adds one enabled account through the remote service and returns its id. Single() means
        /// this only works in a tenant with no other account, so call it at most once per test and
        /// right after SignUp.
        /// </summary>
        private static string AddAccount()
        {
            Assert.Equal(1000, GBiz.GetService<AccountHttpService>().Add(new AddAccountRDTO { Name = "现金", Enabled = 1 }).Body.Code);
            return GBiz.AccountService.GetSimpleList().Data.Single().Id;
        }

        [Fact]
        public void NotepadListsPinnedNotesFirst()
        {
            // Sign up first; every service call below acts for the signed-in tenant.
            fixture.SignUp();
            Assert.True(GBiz.NotepadService.AddNotepad(new NotepadVo { Title = "进货", Content = "周一进苹果" }).Flag);
            Assert.True(GBiz.NotepadService.AddNotepad(new NotepadVo { Title = "对账", Content = "月底对账", Top = 1 }).Flag);

            // The pinned note (Top = 1) was added second, yet it must come first, so the list is
            // not in insertion order.
            List<NotepadVo> notes = GBiz.NotepadService.GetAllByPage(null).Data;
            Assert.Equal(new[] { "对账", "进货" }, notes.Select(x => x.Title));
            // notes[1] is the unpinned note, so its detail must carry its own content.
            Assert.Equal("周一进苹果", GBiz.NotepadService.GetDetail(notes[1].Id).Data.Content);
        }

        [Fact]
        public void NotepadRefusesBlankNoteAndGivesEmptyPagePastTheEnd()
        {
            fixture.SignUp();
            // A whitespace-only title is refused: Flag is false and Mistake holds the validation
            // text.
            Assert.Equal("标题不能为空", GBiz.NotepadService.AddNotepad(new NotepadVo { Title = " ", Content = "x" }).Mistake);

            // Asking for page 2 of a notepad that has only the refused note is still a success,
            // with an empty list rather than a failure.
            BizVo<List<NotepadVo>> page = GBiz.NotepadService.GetAllByPage(null, 2);
            Assert.True(page.Flag);
            Assert.Empty(page.Data);
        }

        [Fact]
        public void PhoneBookContactMovesToAnotherGroup()
        {
            fixture.SignUp();
            GBiz.PhoneBookGroupService.AddPhoneBookGroup("客户");
            GBiz.PhoneBookGroupService.AddPhoneBookGroup("供应商");
            List<PhoneBookGroupVo> groups = GBiz.PhoneBookGroupService.SimpleList().Data;
            Assert.True(GBiz.PhoneBookService.AddPhoneBook(new PhoneBookVo { ContactName = "李四", ContactPhone = "13800000000", PhoneBookGroupId = groups[0].Id }).Flag);
            // The lookup is by contact name; Single() needs exactly one match in this tenant.
            string contactId = GBiz.PhoneBookService.GetSimpleList("李四").Data.Single().Id;

            Assert.True(GBiz.PhoneBookService.Move(contactId, groups[1].Id).Flag);
            Assert.True(GBiz.PhoneBookGroupService.Move(groups[1].Id, 1).Flag);

            // After the contact moves, the old group's page is empty, so a contact belongs to only
            // one group at a time.
            Assert.Empty(GBiz.PhoneBookService.GetAllByPage(null, groups[0].Id).Data);
            Assert.Equal("供应商", GBiz.PhoneBookService.GetAllByPage(null, groups[1].Id).Data.Single().PhoneBookGroupName);
            Assert.Equal(new[] { "供应商", "客户" }, GBiz.PhoneBookGroupService.SimpleList().Data.Select(x => x.Name));
        }

        [Fact]
        public void PhoneBookExportSavesTheContacts()
        {
            fixture.SignUp();
            GBiz.PhoneBookService.AddPhoneBook(new PhoneBookVo { ContactName = "李四", ContactPhone = "13800000000" });
            // GetTempFileName creates an empty file, and Export writes the CSV into it.
            string file = Path.GetTempFileName();

            // Both filters are null, so the export covers every contact, including this one with
            // no group.
            BizVo export = GBiz.PhoneBookService.Export(null, null, file);

            Assert.True(export.Flag, export.Mistake);
            // The CSV quotes each field, and the name and phone columns sit next to each other.
            Assert.Contains("\"李四\",\"13800000000\"", File.ReadAllText(file));
            File.Delete(file);
        }

        [Fact]
        public void PhoneBookGroupNameMustBeUnique()
        {
            fixture.SignUp();
            GBiz.PhoneBookGroupService.AddPhoneBookGroup("客户");

            // The duplicate name is refused with Code 1001 rather than creating a second group.
            BizVo again = GBiz.PhoneBookGroupService.AddPhoneBookGroup("客户");

            Assert.Equal(1001, again.Code);
            Assert.Equal("分组名称已存在", again.Mistake);
        }

        [Fact]
        public void SmsGroupSendKeepsItsReceivers()
        {
            fixture.SignUp();
            SmsGroupHttpService sms = GBiz.GetService<SmsGroupHttpService>();
            List<AddSmsGroupReceiverRDTO> receivers = new List<AddSmsGroupReceiverRDTO>
            {
                new AddSmsGroupReceiverRDTO { ReceiverId = 1, ReceiverName = "李四", Phone = "13800000000", FromType = 1 },
                new AddSmsGroupReceiverRDTO { ReceiverId = 2, ReceiverName = "王五", Phone = "13900000000", FromType = 1 }
            };
            // One send with two receivers; 1000 is the remote success code.
            Assert.Equal(1000, sms.Send(new AddSmsGroupRDTO { Content = "明早到货", ReceiverList = receivers }).Body.Code);

            // The "到货" filter is a substring of the sent content, and Single() expects exactly
            // this one send.
            SmsGroupRBO sent = sms.List(null, null, 0, "到货", 1, 50).Body.Data.Single();
            // TotalSenderCount counts the receivers of the send, here 2.
            Assert.Equal(2, sent.TotalSenderCount);
            // View returns the receiver list in the order it was sent.
            Assert.Equal(new[] { "李四", "王五" }, sms.View(sent.Id.Value).Body.Data.SmsGroupReceiverList.Select(x => x.ReceiverName));
        }

        [Fact]
        public void RemindShowsOnTopListUntilDone()
        {
            fixture.SignUp();
            // Tomorrow at midnight, in the service's "yyyy-MM-dd HH:mm:ss" format, so the reminder
            // is due in the future.
            string tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
            Assert.True(GBiz.RemindService.AddRemind(new RemindVo { RegTime = tomorrow, Content = "交货款\n给张三", RemindLevel = 1 }).Flag);

            RemindVo remind = GBiz.RemindService.GetTopList().Data.Single();
            // The title is derived from the content up to its first line break: "交货款\n…" gives
            // "交货款".
            Assert.Equal("交货款", remind.Title);
            // Marking the reminder done removes it from the top list.
            Assert.True(GBiz.RemindService.Done(remind.Id).Flag);
            Assert.Empty(GBiz.RemindService.GetTopList().Data);
        }

        [Fact]
        public void TallyEntriesGatherIntoTheirTrader()
        {
            fixture.SignUp();
            string accountId = AddAccount();
            // Two receipts of 100 and 50 and one payment of 30 for the same trader name, all on
            // one account.
            Assert.True(GBiz.TallyPayeeService.Add(new TallyPayeeVo { TraderName = "张三", Money = 100m, TraderTime = "2024-05-01 09:00:00", AccountId = accountId }).Flag);
            Assert.True(GBiz.TallyPayeeService.Add(new TallyPayeeVo { TraderName = "张三", Money = 50m, TraderTime = "2024-05-02 09:00:00", AccountId = accountId }).Flag);
            Assert.True(GBiz.TallyPayerService.Add(new TallyPayerVo { TraderName = "张三", Money = 30m, TraderTime = "2024-05-03 09:00:00", AccountId = accountId }).Flag);

            // The trader was created from its name by the entries; Single() shows all three
            // entries share one trader.
            TallyTraderVo trader = GBiz.TallyTraderService.GetAllByPage("张三").Data.Single();
            Assert.Equal(2, trader.TallyPayeeNumber);
            Assert.Equal(150m, trader.TallyPayeeMoney);
            // The difference is receipts minus payments: 150 − 30 = 120.
            Assert.Equal(120m, trader.TallyDifferMoney);
            // AccumulateMoney is a running total, so the first listed receipt shows 100 + 50 =
            // 150.
            Assert.Equal(150m, GBiz.TallyPayeeService.GetAllByPage(null, null, accountId, null).Data.First().AccumulateMoney);
            // The account balance moves with the entries: 0 + 100 + 50 − 30 = 120.
            Assert.Equal(120m, GBiz.AccountService.GetSimpleList().Data.Single().RemainPrice);

            // A fixed default pay account is the tally expense's default, not the payee default.
            GBiz.DataConfigService.SaveDefaultData("DEFAULT_LAST_DATA", "payee-account", accountId, "DEFAULT_LAST_DATA", "DEFAULT_LAST_DATA");
            Assert.Equal(accountId, GBiz.DataConfigService.GetTallyPayerAccountId());
        }

        [Fact]
        public void TraderWithEntriesIsNotRemoved()
        {
            fixture.SignUp();
            // A payment with no account or time still creates the trader.
            GBiz.TallyPayerService.Add(new TallyPayerVo { TraderName = "张三", Money = 30m });
            long traderId = GBiz.TallyTraderService.GetAllByPage(null).Data.Single().Id.Value;

            // Remove takes the id as a string.
            BizVo removed = GBiz.TallyTraderService.Remove(traderId.ToString());

            // A trader that still has entries is refused with Code 1001 instead of being deleted.
            Assert.Equal(1001, removed.Code);
            Assert.Equal("该交易商还有记账记录，不能删除", removed.Mistake);
        }

        [Fact]
        public void ExpenseEntryTakesItsConfiguredTypeAndBooksOnItsAccount()
        {
            string phone = fixture.SignUp();
            string accountId = AddAccount();
            // Type 1 here matches the type passed to GetListSimple and AddExpense below; the
            // config's Id serves as the entry's Code.
            Assert.True(GBiz.ExpenseConfigService.AddExpenseConfig("运费", 1, null).Flag);
            string code = GBiz.ExpenseConfigService.GetListSimple(1).Data.Single().Id;

            Assert.True(GBiz.ExpenseService.AddExpense(new ExpenseVo { Code = code, Type = 1, Money = 80m, CostTime = "2024-05-01 10:00:00", AccountId = accountId }).Flag);
            Assert.True(GBiz.ExpenseService.AddExpense(new ExpenseVo { Code = code, Type = 1, Money = 20m, CostTime = "2024-05-02 10:00:00", AccountId = accountId }).Flag);

            // The newest entry is listed first, and its AccumulateMoney is the running total 80 +
            // 20 = 100.
            ExpenseVo latest = GBiz.ExpenseService.GetAllByPage(null, null, null, 1, null).Data.First();
            Assert.Equal("运费", latest.Name);
            Assert.Equal(100m, latest.AccumulateMoney);
            Assert.Equal(phone, latest.UserName);
            // Type-1 expenses take money off the account: 0 − 80 − 20 = −100.
            Assert.Equal(-100m, GBiz.AccountService.GetSimpleList().Data.Single().RemainPrice);
        }

        [Fact]
        public void ExpenseNeedsAConfiguredTypeAndARemovedEntryIsGone()
        {
            fixture.SignUp();
            // "none" is not the Id of any configured item, so the entry is refused before anything
            // is saved.
            Assert.Equal("请选择收支项目", GBiz.ExpenseService.AddExpense(new ExpenseVo { Code = "none", Type = 1, Money = 80m }).Mistake);
            GBiz.ExpenseConfigService.AddExpenseConfig("运费", 1, null);
            string code = GBiz.ExpenseConfigService.GetListSimple(1).Data.Single().Id;
            GBiz.ExpenseService.AddExpense(new ExpenseVo { Code = code, Type = 1, Money = 80m });
            // The earlier result is not asserted; Single() here is what confirms the add
            // succeeded.
            string id = GBiz.ExpenseService.GetAllByPage(null, null, null, 0, null).Data.Single().Id;

            Assert.True(GBiz.ExpenseService.Remove(id).Flag);

            // After removal, the detail lookup fails with the not-found message instead of
            // returning the entry.
            Assert.Equal("记录不存在", GBiz.ExpenseService.GetDetail(id).Mistake);
        }
    }
}
