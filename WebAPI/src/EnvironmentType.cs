/*
 * Numbers the two environments from 0; passed to calls such as GetUpdateFileList.
 */
namespace WebAPI
{
    public enum EnvironmentType
    {
        单机 = 0,
        网络 = 1
    }
}
