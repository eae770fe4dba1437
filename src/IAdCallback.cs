/// <summary>
/// 广告SDK关键事件
/// </summary>
public interface IAdCallback
{
    //1.调起错误                    
    void OnFaild(int errCode, string msg);

    //2.调起成功
    void OnSuccess(int resultCode, string msg);

    //3. 回调状态信息(警告和成功信息)
    void OnMessage(int code, string msg);

}
