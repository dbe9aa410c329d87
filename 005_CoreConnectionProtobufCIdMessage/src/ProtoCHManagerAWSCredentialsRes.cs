/*
 * Response message that returns a bucket name, a region, an access key and a secret key, each an
 * optional string, plus the payload type. Each field keeps null to mean unassigned. The getters
 * therefore return an empty string or the response constant, while the ShouldSerialize methods
 * tell protobuf-net which fields to write. Log sends all four strings to a log builder, passing
 * the secret key through SecureProperty rather than Property.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHManagerAWSCredentialsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    /// <summary>
    /// During deserialization protobuf-net stores fields it does not recognise in
    /// __pbn__extensionData, and creates that holder only when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    private string __pbn__S3BucketName;
    private string __pbn__AwsRegion;
    private string __pbn__ApiAccessKey;
    private string __pbn__ApiSecretKey;
    [ProtoMember(1, Name = @"payloadType")]
    [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_AWS_CREDENTIALS_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_AWS_CREDENTIALS_RES;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name = @"s3BucketName")]
    [DefaultValue("")]
    public string S3BucketName
    {
      // Assigning "" is not the same as calling Reset. Both read back as "", but only the assigned
      // empty string makes ShouldSerializeS3BucketName true and gets written.
      get => this.__pbn__S3BucketName ?? "";
      set => this.__pbn__S3BucketName = value;
    }
    public bool ShouldSerializeS3BucketName() => this.__pbn__S3BucketName != null;
    public void ResetS3BucketName() => this.__pbn__S3BucketName = (string) null;

    [ProtoMember(3, Name = @"awsRegion")]
    [DefaultValue("")]
    public string AwsRegion
    {
      get => this.__pbn__AwsRegion ?? "";
      set => this.__pbn__AwsRegion = value;
    }
    public bool ShouldSerializeAwsRegion() => this.__pbn__AwsRegion != null;
    public void ResetAwsRegion() => this.__pbn__AwsRegion = (string) null;

    [ProtoMember(4, Name = @"apiAccessKey")]
    [DefaultValue("")]
    public string ApiAccessKey
    {
      get => this.__pbn__ApiAccessKey ?? "";
      set => this.__pbn__ApiAccessKey = value;
    }
    public bool ShouldSerializeApiAccessKey() => this.__pbn__ApiAccessKey != null;
    public void ResetApiAccessKey() => this.__pbn__ApiAccessKey = (string) null;

    [ProtoMember(5, Name = @"apiSecretKey")]
    [DefaultValue("")]
    public string ApiSecretKey
    {
      get => this.__pbn__ApiSecretKey ?? "";
      set => this.__pbn__ApiSecretKey = value;
    }
    public bool ShouldSerializeApiSecretKey() => this.__pbn__ApiSecretKey != null;
    public void ResetApiSecretKey() => this.__pbn__ApiSecretKey = (string) null;

    public void Log(IProtoLogBuilder builder)
    {
      // An unset access key is logged as "" with a false flag, while the secret key call passes no
      // set-flag at all.
      builder.Property(this.ApiAccessKey, this.ShouldSerializeApiAccessKey(), nameof (this.ApiAccessKey)).SecureProperty(this.ApiSecretKey, nameof (this.ApiSecretKey));
      builder.Property(this.AwsRegion, this.ShouldSerializeAwsRegion(), nameof (this.AwsRegion)).Property(this.S3BucketName, this.ShouldSerializeS3BucketName(), nameof (this.S3BucketName));
    }

    /// <summary>
    /// The conversion is checked. An enum value outside uint range, such as -1, throws
    /// OverflowException instead of wrapping to 4294967295.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked((uint) this.PayloadType);
  }
}
