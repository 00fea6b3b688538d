/// <summary>
/// An order handed to a payment route; payinfo names the route.
/// </summary>
public interface IOrderInfo
{
    PayTypeInfo payinfo { get; set; }
}
