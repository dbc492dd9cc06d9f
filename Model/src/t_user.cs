/*
 * Agent model of four properties over private fields: a string id, a string name, a decimal
 * balance and a decimal unit price. The accessors store and return values unchanged, so nothing
 * keeps the balance non-negative.
 */
namespace Model
{
    /// <summary>
    /// t_user:代理商模型
    /// </summary>
    public class t_user
    {
        private string _operid;
        private string _name;
        /// <summary>
        /// decimal holds base-ten amounts exactly, so 0.1 stays 0.1 here, unlike double.
        /// </summary>
        private decimal _balance;
        private decimal _univalence;
        /// <summary>
        /// 代理商ID
        /// </summary>
        public string operid
        {
            get { return _operid; }
            set { _operid = value; }
        }
        /// <summary>
        /// 用户账号
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 余额
        /// </summary>
        public decimal Balance
        {
            get { return _balance; }
            set { _balance = value; }
        }
        /// <summary>
        /// 学科单价
        /// </summary>
        public decimal Univalence
        {
            get { return _univalence; }
            set { _univalence = value; }
        }
    }
}
