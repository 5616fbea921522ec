using System;
using System.Runtime.CompilerServices;
using Privonex.BaiduBosSdk.Base;
using log4net;
using System.Runtime.CompilerServices;
using System.Web;
using Privonex.BaiduBosSdk.Base;
using BaiduBce;
namespace Privonex.BaiduBosSdk.Enum
{
 /**
  * 回执消息头错误信息设备类型
  */public enum PositonEnum
{
  /// <summary>
        /// 系统平台
        /// </summary>
  Sys,
  /// <summary>
        /// 百度平台
        /// </summary>
  Baidu
}
 
 /**
  * 回执消息头错误码配置
  */
 public enum ResHeaderError
{
  /// <summary>
        /// 成功
        /// </summary>
  [ Code(PositonEnum.Sys, EResultBosStatus.Success, "Success") ]
  Success = 0,
  /// <summary>
        /// 内部服务器错误
        /// </summary>
  [ Code(PositonEnum.Sys, EResultBosStatus.Failure, "system error") ]
  SystemFailure = 1000,
  /// <summary>
        /// 参数错误或为空
        /// </summary>
  [ Code(PositonEnum.Sys, EResultBosStatus.Failure, "参数错误或为空") ]
  ArgumentNullException = 1001,
  /// <summary>
        /// 百度服务异常
        /// </summary>
  [ Code(PositonEnum.Baidu, EResultBosStatus.Failure, "百度服务异常") ]
  BceServiceException = 1002
}
}
namespace Privonex.BaiduBosSdk
{
 /**
  * 返回结果状态枚举.
  */
 public enum EResultBosStatus
{
  /// <summary>
        /// 成功
        /// </summary>
  Success,
  /// <summary>
        /// 部分成功
        /// </summary>
  SuccessWithFailure,
  /// <summary>
        /// 失败
        /// </summary>
  Failure,
  /// <summary>
        /// 内部服务异常
        /// </summary>
  SystemFailure,
  /// <summary>
        /// 业务错误
        /// </summary>
  SoftFailure,
  /// <summary>
        /// 请求第三方异常
        /// </summary>
  WebFailure
}
 
 /**
  * 服务类型
  */
 public enum EServiceType
{
  /// <summary>
  /// None is the enum's zero value, so an unassigned EServiceType field reads as None.
  /// </summary>
  None,
  ReportClient
}
}
namespace BaiduBce
{
 /**
  * 重试策略
  */
 public interface IRetryPolicy
 {
  /// <summary>
  /// Because CanRetry has a setter, callers can switch retrying on or off for a policy already in
  /// use.
  /// </summary>
  bool CanRetry
  {
   get;
   set;
  }
  
  /// <summary>
  /// The policy supplies the int argument on each call of func and returns a T, so func must be
  /// safe to invoke more than once.
  /// </summary>
  T Execute<T>(Func<int, T> func);
 }
}
namespace BaiduBce.Auth
{
 /**
  * 访问凭证
  */
 public interface IBceCredentials
 {
  string AccessKeyId
  {
   get;
  }
  
  string SecretKey
  {
   get;
  }
 }
 
 /**
  * 带会话令牌的访问凭证
  */
 public interface IBceSessionCredentials : IBceCredentials
 {
  /// <summary>
  /// Session credentials still carry AccessKeyId and SecretKey from the base contract, so code
  /// accepting IBceCredentials also accepts them.
  /// </summary>
  string SessionToken
  {
   get;
  }
 }
 
 /**
  * 请求签名
  */
 public interface ISigner
 {
  /// <summary>
  /// The signer produces the signature as a string for one request.
  /// </summary>
  string Sign(BaiduBce.Internal.InternalRequest request);
 }
}
