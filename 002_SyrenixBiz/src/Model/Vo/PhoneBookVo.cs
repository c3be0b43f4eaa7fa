/*
 * One phone book contact, linked to its group by id and name and to a worker by id and name, with
 * address and remark.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class PhoneBookVo
    {
        public string Id { get; set; }                   //主键ID
        public string ContactName { get; set; }     //联系人
        public string ContactPhone { get; set; }    //联系电话
        public int? Gender { get; set; }    //性别：0未知1先生2女士
        public string PhoneBookGroupId { get; set; }  //分组id
        public string PhoneBookGroupName { get; set; }  //分组名称
        public string Address { get; set; }         //地址
        public string Remark { get; set; }          //备注
        public string WorkerId { get; set; }        //经办人ID
        public string WorkerName { get; set; }      //经办人
        /// <summary>
        /// A nullable long while the other ids here are strings, so it cannot be compared with them
        /// directly.
        /// </summary>
        public long? PurchaserId { get; set; }  //买家Id
        public string AddTime { get; set; }         //添加日期
        public string LastUpdateTime { get; set; }  //最后跟新日期
    }
}
