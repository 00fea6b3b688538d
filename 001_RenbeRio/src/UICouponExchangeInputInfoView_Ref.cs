/*
 * Binds, by inspector name, the exchange form's name, phone, address, phone and phone-confirmation
 * inputs, plus the phone and address areas that group them.
 */
using UnityEngine.UI;
public class UICouponExchangeInputInfoView_Ref : MonoInject
{
    [InspectorName("Input_Name")] public InputField NameInput;
    [InspectorName("Input_PhoneNum")] public InputField AddressPhoneInput;
    [InspectorName("Input_Address")] public InputField AddressInput;
    [InspectorName("Input_Phone")] public InputField PhoneInput;
    [InspectorName("Input_PhoneConfirm")] public InputField PhoneConfirmInput;
    [InspectorName("Phone")] public UnityEngine.GameObject PhoneInputArea;
    [InspectorName("Address")] public UnityEngine.GameObject AddressInputArea;
}
