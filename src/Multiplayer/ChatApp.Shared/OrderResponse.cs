/*
 * Order reply describing one product purchase: the price amount, the product id, name and
 * description, extra info, and the role the order is for.
 */
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class OrderResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public int Amount { set; get; }
        [Key(2)] public string ProductId { set; get; }
        [Key(3)] public string ProductName { set; get; }
        [Key(4)] public int Count { set; get; }
        [Key(5)] public string ProductDesc { set; get; }
        [Key(6)] public string ExtraInfo { set; get; }
        [Key(7)] public string RoleId { set; get; }
        [Key(8)] public string RoleName { set; get; }

        /// <summary>
        /// Builds an empty order with Result 1, Count 1 and empty strings rather than nulls.
        /// </summary>
        public OrderResponse()
        {
            Result = 1;
            Amount = 0;
            ProductId = string.Empty;
            ProductName = string.Empty;
            Count = 1;
            ProductDesc = string.Empty;
            ExtraInfo = string.Empty;
            RoleId = string.Empty;
            RoleName = string.Empty;
        }

        /// <summary>
        /// Fills the order from the arguments. Result and Count are fixed at 1 whatever is passed,
        /// and string arguments are stored as given, null included.
        /// </summary>
        public OrderResponse(int amount, string productId, string productName, string productDesc, string extraInfo,
            string roleId, string roleName)
        {
            Result = 1;
            Amount = amount;
            ProductId = productId;
            ProductName = productName;
            Count = 1;
            ProductDesc = productDesc;
            ExtraInfo = extraInfo;
            RoleId = roleId;
            RoleName = roleName;
        }
    }
}
