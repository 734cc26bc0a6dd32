/// <summary>
/// Implementers get every server message passed through MessageReceive.
/// </summary>
interface IHandler
{
    /// <summary>
    ///  接受到任何服务器数据的通知
    /// </summary>
    /// <param name="model"></param>
    void MessageReceive(SocketModel model);
}
