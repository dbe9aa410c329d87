/*
 * Turns a numeric payload type read off the wire into the CLR message class that should be used to
 * deserialize it, and returns null when the number is not known. The whole mapping is one switch
 * expression with no fields, so the lookup needs no setup and no particular call order, and one
 * instance can answer every call. Requests and their responses mostly sit on consecutive numbers,
 * with events as single entries. Matching arms are not always next to each other in the text, so
 * find a number by its value, not by its position. The listed codes fall in the 4000s and 5000s,
 * from 4018 up to 5066.
 */
using Core.Connection.Protobuf.Common;
using System;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Holds no state and implements IProtobufTypesMapModule, so it can stand wherever that
    /// interface is expected. A new message class in this namespace gets no number from this module
    /// until an arm for it is added to the switch below. When adding one, give it a code that no
    /// other arm already uses.
    /// </summary>
    public class JMMessagesMapModule : IProtobufTypesMapModule
    {
        /// <summary>
        /// Each arm is a constant pattern on the uint, so the result depends only on the value and
        /// the order of arms in the source does not change it. C# rejects a second arm for a number
        /// that is already handled, which keeps each code tied to exactly one type. The reverse is
        /// not checked: the same type could sit under two numbers without any error. The discard
        /// arm returns null for every unlisted code. For example, 4200 yields
        /// typeof(ProtoCHServerInfoReq), while 4000 or 0 yields null, so callers must test for null
        /// before creating or deserializing anything.
        /// </summary>
        public Type TryGetProtoTypeFor(uint payloadType) => payloadType switch
        {
            4200 => typeof(ProtoCHServerInfoReq),
            4201 => typeof(ProtoCHServerInfoRes),
            4018 => typeof(ProtoCHCreateStrategyProviderReq),
            4019 => typeof(ProtoCHCreateStrategyProviderRes),
            4081 => typeof(ProtoCHDeleteStrategyProviderReq),
            4082 => typeof(ProtoCHDeleteStrategyProviderRes),

            4176 => typeof(ProtoCHSubscribeStrategyProviderUpdateEventsReq),
            4177 => typeof(ProtoCHSubscribeStrategyProviderUpdateEventsRes),
            4178 => typeof(ProtoCHUnsubscribeStrategyProviderUpdateEventsReq),
            4179 => typeof(ProtoCHUnsubscribeStrategyProviderUpdateEventsRes),
            4083 => typeof(ProtoCHStrategyProviderUpdateEvent),

            4020 => typeof(ProtoCHStrategyProviderSearchReq),
            4021 => typeof(ProtoCHStrategyProviderSearchRes),
            4078 => typeof(ProtoCHGetMaxRoiReq),
            4079 => typeof(ProtoCHGetMaxRoiRes),
            4088 => typeof(ProtoCHGetStrategyProviderFinancialDtlsReq),
            4089 => typeof(ProtoCHGetStrategyProviderFinancialDtlsRes),
            4104 => typeof(ProtoCHGetStrategyProviderFollowersHistStatsReq),
            4105 => typeof(ProtoCHGetStrategyProviderFollowersHistStatsRes),

            4022 => typeof(ProtoCHCreateStrategyFollowerReq),
            4023 => typeof(ProtoCHCreateStrategyFollowerRes),

            4271 => typeof(ProtoJMFollowerListReq),
            4272 => typeof(ProtoJMFollowerListRes),

            4254 => typeof(ProtoJMCreateFollowerReq),
            4255 => typeof(ProtoJMCreateFollowerRes),

            4256 => typeof(ProtoJMGetConversionRateReq),
            4257 => typeof(ProtoJMGetConversionRateRes),

            4024 => typeof(ProtoCHDeleteStrategyFollowerReq),
            4025 => typeof(ProtoCHDeleteStrategyFollowerRes),
            4026 => typeof(ProtoCHUpdateStrategyFollowerReq),
            4027 => typeof(ProtoCHUpdateStrategyFollowerRes),

            4092 => typeof(ProtoCHStartFollowingReq),
            4093 => typeof(ProtoCHStartFollowingRes),
            4094 => typeof(ProtoCHStopFollowingReq),

            4281 => typeof(ProtoJMStopFollowingReq),
            4095 => typeof(ProtoCHStopFollowingRes),
            4285 => typeof(ProtoJMStartFollowingReq),
            4286 => typeof(ProtoJMStartFollowingRes),
            4282 => typeof(ProtoJMStopFollowingRes),

            4287 => typeof(ProtoJMChangeProviderSettingsReq),
            4288 => typeof(ProtoJMChangeProviderSettingsRes),

            4096 => typeof(ProtoCHStrategyFollowerUpdateEvent),
            4028 => typeof(ProtoCHStrategyFollowerListReq),
            4029 => typeof(ProtoCHStrategyFollowerListRes),

            4284 => typeof(ProtoJMFollowerEvent),
            5037 => typeof(ProtoJMManagerFollowerEvent),

            4056 => typeof(ProtoCHCtidTraderAccountDepositWithdrawHistoryReq),
            4057 => typeof(ProtoCHCtidTraderAccountDepositWithdrawHistoryRes),

            4066 => typeof(ProtoCHCtidTraderAccountPositionListReq),
            4067 => typeof(ProtoCHCtidTraderAccountPositionListRes),
            4258 => typeof(ProtoJMTraderPositionListReq),
            4259 => typeof(ProtoJMTraderPositionListRes),


            4068 => typeof(ProtoCHCtidTraderAccountPendingOrderListReq),
            4069 => typeof(ProtoCHCtidTraderAccountPendingOrderListRes),

            4204 => typeof(ProtoJMTraderAccountDealListReq),
            4205 => typeof(ProtoJMTraderAccountDealListRes),

            4184 => typeof(ProtoCHGetAccountEquityReq),
            4185 => typeof(ProtoCHGetAccountEquityRes),

            4273 => typeof(ProtoJMGetAccountEquityReq),
            4274 => typeof(ProtoJMGetAccountEquityRes),

            4275 => typeof(ProtoJMGetUnrealizedFeeReq),
            4276 => typeof(ProtoJMGetUnrealizedFeeRes),

            4131 => typeof(ProtoCHUpdateTraderAccountStopLossReq),
            4132 => typeof(ProtoCHUpdateTraderAccountStopLossRes),

            4060 => typeof(ProtoCHStrategyProviderDepositWithdrawHistoryReq),
            4061 => typeof(ProtoCHStrategyProviderDepositWithdrawHistoryRes),
            4062 => typeof(ProtoCHStrategyProviderPositionListReq),
            4063 => typeof(ProtoCHStrategyProviderPositionListRes),

            4260 => typeof(ProtoJMProviderPositionListReq),
            4261 => typeof(ProtoJMProviderPositionListRes),

            4202 => typeof(ProtoJMStrategyProviderDealListReq),
            4203 => typeof(ProtoJMStrategyProviderDealListRes),

            4064 => typeof(ProtoCHRecentTradeSignalListReq),
            4065 => typeof(ProtoCHRecentTradeSignalListRes),

            4100 => typeof(ProtoCHTradeSignalEvent),
            4120 => typeof(ProtoCHSubscribeTradeSignalsReq),
            4121 => typeof(ProtoCHSubscribeTradeSignalsRes),
            4122 => typeof(ProtoCHUnsubscribeTradeSignalsReq),
            4123 => typeof(ProtoCHUnsubscribeTradeSignalsRes),

            4103 => typeof(ProtoCHMirrorTradeExecutionEvent),

            4111 => typeof(ProtoCHSubscribeAccountTradingExecutionEventsReq),
            4112 => typeof(ProtoCHSubscribeAccountTradingExecutionEventsRes),

            4262 => typeof(ProtoJMSubscribeTraderExecutionEventsReq),
            4263 => typeof(ProtoJMSubscribeTraderExecutionEventsRes),
            4113 => typeof(ProtoCHUnsubscribeAccountTradingExecutionEventsReq),
            4114 => typeof(ProtoCHUnsubscribeAccountTradingExecutionEventsRes),
            4115 => typeof(ProtoCHSubscribeStrategyTradingExecutionEventsReq),
            4116 => typeof(ProtoCHSubscribeStrategyTradingExecutionEventsRes),
            4117 => typeof(ProtoCHUnsubscribeStrategyTradingExecutionEventsReq),
            4118 => typeof(ProtoCHUnsubscribeStrategyTradingExecutionEventsRes),

            4264 => typeof(ProtoJMUnsubscribeTraderExecutionEventsReq),
            4265 => typeof(ProtoJMUnsubscribeTraderExecutionEventsRes),
            4267 => typeof(ProtoJMSubscribeProviderExecutionEventsReq),
            4268 => typeof(ProtoJMSubscribeProviderExecutionEventsRes),
            4269 => typeof(ProtoJMUnsubscribeProviderExecutionEventsReq),
            4270 => typeof(ProtoJMUnsubscribeProviderExecutionEventsRes),

            4110 => typeof(ProtoCHTradingExecutionEvent),
            4266 => typeof(ProtoJMTradingExecutionEvent),

            4180 => typeof(ProtoCHSendEmailToCTIDReq),
            4181 => typeof(ProtoCHSendEmailToCTIDRes),

            4206 => typeof(ProtoJMTraderAccountStatisticsReq),
            4207 => typeof(ProtoJMTraderAccountStatisticsRes),

            4298 => typeof(ProtoJMTraderStatisticsReq),
            4299 => typeof(ProtoJMTraderStatisticsRes),


            4208 => typeof(ProtoJMStrategyProviderStatisticsReq),
            4209 => typeof(ProtoJMStrategyProviderStatisticsRes),

            4300 => typeof(ProtoJMProviderStatisticsReq),
            4301 => typeof(ProtoJMProviderStatisticsRes),

            4222 => typeof(ProtoJMGetStrategyInitialBalanceReq),
            4223 => typeof(ProtoJMGetStrategyInitialBalanceRes),

            4224 => typeof(ProtoJMMarkFavoriteStrategyProviderReq),
            4225 => typeof(ProtoJMMarkFavoriteStrategyProviderRes),
            4226 => typeof(ProtoJMUnmarkFavoriteStrategyProviderReq),
            4227 => typeof(ProtoJMUnmarkFavoriteStrategyProviderRes),
            4228 => typeof(ProtoJMFavoriteStrategyProviderListReq),
            4229 => typeof(ProtoJMFavoriteStrategyProviderListRes),

            4230 => typeof(ProtoJMFavoriteStrategyProviderMarkedEvent),
            4231 => typeof(ProtoJMFavoriteStrategyProviderUnmarkedEvent),

            4232 => typeof(ProtoJMGetFollowersChartReq),
            4233 => typeof(ProtoJMGetFollowersChartRes),

            4302 => typeof(ProtoJMGetTraderInitialBalanceReq),
            4303 => typeof(ProtoJMGetTraderInitialBalanceRes),

            5035 => typeof(ProtoJMDepositInvestmentReq),
            5036 => typeof(ProtoJMDepositInvestmentRes),

            4304 => typeof(ProtoJMStopProviderReq),
            4305 => typeof(ProtoJMStopProviderRes),
            4306 => typeof(ProtoJMStartProviderReq),
            4307 => typeof(ProtoJMStartProviderRes),

            4308 => typeof(ProtoJMPlantStatusListReq),
            4309 => typeof(ProtoJMPlantStatusListRes),

            4310 => typeof(ProtoJMSharingTraderReq),
            4311 => typeof(ProtoJMSharingTraderRes),
            4312 => typeof(ProtoJMDeleteSharingTraderReq),
            4313 => typeof(ProtoJMDeleteSharingTraderRes),
            4314 => typeof(ProtoJMGetSharingTraderReq),
            4315 => typeof(ProtoJMGetSharingTraderRes),
            4316 => typeof(ProtoJMGetSharingCodeReq),
            4317 => typeof(ProtoJMGetSharingCodeRes),
            4318 => typeof(ProtoJMSharingCodeEvent),

            5000 => typeof(ProtoJMManagerTokenAuthReq),
            5001 => typeof(ProtoJMManagerTokenAuthRes),
            5002 => typeof(ProtoCHManagerCurrentCollBalanceReq),
            5003 => typeof(ProtoCHManagerCurrentCollBalanceRes),
            5004 => typeof(ProtoCHManagerChangeCollBalanceEmailsReq),
            5005 => typeof(ProtoCHManagerChangeCollBalanceEmailsRes),
            5006 => typeof(ProtoCHManagerChangeCollBalanceNotificationReq),
            5007 => typeof(ProtoCHManagerChangeCollBalanceNotificationRes),

            5008 => typeof(ProtoCHManagerCollBalanceReportReq),     
            5009 => typeof(ProtoCHManagerCollBalanceReportRes),
            5019 => typeof(ProtoCHManagerGetMirroringAccountsListReq),
            5020 => typeof(ProtoCHManagerGetMirroringAccountsListRes),
            5021 => typeof(ProtoCHManagerGetMirroringPositionsListReq),
            5022 => typeof(ProtoCHManagerGetPositionsAccountsListRes),
            5025 => typeof(ProtoCHManagerGetMirroringDealsListReq),
            5026 => typeof(ProtoCHManagerGetMirroringDealsListRes),

            5027 => typeof(ProtoJMManagerGetFollowerListReq),
            5028 => typeof(ProtoJMManagerGetFollowerListRes),

            5029=> typeof(ProtoJMManagerCreateFollowerEvent),
            4277 => typeof(ProtoJMCreateFollowerEvent),
            4280 => typeof(ProtoJMDeleteFollowerEvent),
            4283 => typeof(ProtoJMUpdateFollowerEvent),
            5030 => typeof(ProtoJMManagerUpdateFollowerEvent),

            5031 => typeof(ProtoJMManagerStartFollowingReq),
            5032 => typeof(ProtoJMManagerStartFollowingRes),
            5033 => typeof(ProtoJMManagerStopFollowingReq),
            5034 => typeof(ProtoJMManagerStopFollowingRes),

            4278 => typeof(ProtoJMWithdrawInvestmentReq),
            4279 => typeof(ProtoJMWithdrawInvestmentRes),

            5038 => typeof(ProtoJMManagerProviderEvent),

            4210 => typeof(ProtoJMGetTraderRoiHistoryReq),
            4211 => typeof(ProtoJMGetTraderRoiHistoryRes),
            4212 => typeof(ProtoJMGetStrategyProviderRoiHistoryReq),
            4213 => typeof(ProtoJMGetStrategyProviderRoiHistoryRes),
            4214 => typeof(ProtoJMGetTraderFinancialHistoryReq),
            4215 => typeof(ProtoJMGetTraderFinancialHistoryRes),
            4216 => typeof(ProtoJMGetProviderFinancialHistoryReq),
            4217 => typeof(ProtoJMGetProviderFinancialHistoryRes),
            4218 => typeof(ProtoJMGetTraderMonthlyRoiReq),
            4219 => typeof(ProtoJMGetTraderMonthlyRoiRes),
            4220 => typeof(ProtoJMGetStrategyProviderMonthlyRoiReq),
            4221 => typeof(ProtoJMGetStrategyProviderMonthlyRoiRes),

            4234 => typeof(ProtoJMTWRoiByTraderReq),
            4235 => typeof(ProtoJMTWRoiByTraderRes),
            4236 => typeof(ProtoJMTWRoiByProviderReq),
            4237 => typeof(ProtoJMTWRoiByProviderRes),
            4238 => typeof(ProtoJMStrategyProviderSearchReq),
            4239 => typeof(ProtoJMStrategyProviderSearchRes),
            4240 => typeof(ProtoJMGetAllTimeTWRoiByTraderReq),
            4241 => typeof(ProtoJMGetAllTimeTWRoiByTraderRes),
            4242 => typeof(ProtoJMGetStrategyProviderReq),
            4243 => typeof(ProtoJMGetStrategyProviderRes),

            4249 => typeof(ProtoJMGetProviderFollowersStatsReq),
            4250 => typeof(ProtoJMGetProviderFollowersStatsRes),

            4251 => typeof(ProtoJMCreateStrategyProviderReq),
            4252 => typeof(ProtoJMCreateStrategyProviderRes),

            4253 => typeof(ProtoJMStrategyProviderUpdateEvent),
            4289 => typeof(ProtoJMProviderEvent),

            4290 => typeof(ProtoJMCreateInviteLinkReq),
            4291 => typeof(ProtoJMCreateInviteLinkRes),
            4292 => typeof(ProtoJMInviteLinkListReq),
            4293 => typeof(ProtoJMInviteLinkListRes),
            4294 => typeof(ProtoJMDeleteInviteLinkReq),
            4295 => typeof(ProtoJMDeleteInviteLinkRes),
            4296 => typeof(ProtoJMMarkInviteLinkReq),
            4297 => typeof(ProtoJMMarkInviteLinkRes),

            4319 => typeof(ProtoJMGetPeriodTWRoiByTraderReq),
            4320 => typeof(ProtoJMGetPeriodTWRoiByTraderRes),

            4244 => typeof(ProtoJMSetMirroringEquitySLReq),
            4245 => typeof(ProtoJMSetMirroringEquitySLRes),
            4246 => typeof(ProtoJMMirroringEquitySLEvent),
            4247 => typeof(ProtoJMGetMirroringEquitySLReq),
            4248 => typeof(ProtoJMGetMirroringEquitySLRes),

            5039 => typeof(ProtoJMManagerGetCollBalanceHistoryReq),
            5040 => typeof(ProtoJMManagerGetCollBalanceHistoryRes),

            5041 => typeof(ProtoJMManagerLogRecordListReq),
            5042 => typeof(ProtoJMManagerLogRecordListRes),
            5043 => typeof(ProtoJMManagerLogRecordByIdReq),
            5044 => typeof(ProtoJMManagerLogRecordByIdRes),

            5045 => typeof(ProtoJMManagerProviderListReq),
            5046 => typeof(ProtoJMManagerProviderListRes),
            5047 => typeof(ProtoJMManagerDepositInvestmentReq),
            5048 => typeof(ProtoJMManagerDepositInvestmentRes),
            5049 => typeof(ProtoJMManagerWithdrawInvestmentReq),
            5050 => typeof(ProtoJMManagerWithdrawInvestmentRes),
            5051 => typeof(ProtoJMManagerStopProviderReq),
            5052 => typeof(ProtoJMManagerStopProviderRes),
            5053 => typeof(ProtoJMManagerStartProviderReq),
            5054 => typeof(ProtoJMManagerStartProviderRes),

            5055 => typeof(ProtoJMManagerGetStrategyProviderReq),
            5056 => typeof(ProtoJMManagerGetStrategyProviderRes),

            5057 => typeof(ProtoJMManagerGetStrategyProviderByLoginReq),
            5058 => typeof(ProtoJMManagerGetStrategyProviderByLoginRes),

            5059 => typeof(ProtoJMManagerGetFollowerByLoginReq),
            5060 => typeof(ProtoJMManagerGetFollowerByLoginRes),

            5061 => typeof(ProtoJMAvailableFundsReq),
            5062 => typeof(ProtoJMAvailableFundsRes),

            5063 => typeof(ProtoJMCollateralReportReq),
            5064 => typeof(ProtoJMCollateralReportRes),
            4321 => typeof(ProtoJMChangeSendOwnStatementReq),
            4322 => typeof(ProtoJMChangeSendOwnStatementRes),

            5065 => typeof(ProtoJMCollateralHistoryReq),
            5066 => typeof(ProtoJMCollateralHistoryRes),
            4323 => typeof(ProtoJMGetFollowersEquityAndAllTimeRoiByCtidReq),
            4324 => typeof(ProtoJMGetFollowersEquityAndAllTimeRoiByCtidRes),
            _ => null
        };
    }
}
