using Grpc.Core;
using UnityEngine;

public class SampleController : MonoBehaviour
{
    Channel channel;

    // Start is called before the first frame update
    void Start()
    {
        this.channel = new Channel("localhost:12345", ChannelCredentials.Insecure);
    }

    /// <summary>
    /// Unity does not await async void, so shutdown finishes after the object is gone.
    /// </summary>
    async void OnDestroy()
    {
        await channel.ShutdownAsync();
    }
}
