/*
 * Translates a numeric payload type into the Type of the message class that carries it, using one
 * switch inside CSMessagesMapModule.TryGetProtoTypeFor. The class implements
 * IProtobufTypesMapModule, so it can be passed to any code written against that interface. The
 * method reads no fields and keeps no state, so the same number always yields the same Type, and
 * calls can be made in any order. A number with no case falls to the default branch and returns
 * null, which the caller must check before using the result.
 */
using System;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{public class CSMessagesMapModule: IProtobufTypesMapModule {
    /// <summary>
    /// Each case pairs one payload number with one message type. The cases are grouped by family
    /// rather than sorted. A switch over constants matches by value, so moving a case changes
    /// nothing. The parameter is a uint, so no negative number can arrive. The numbers 0, 1 and 5,
    /// and every number above 991, have no case and produce null.
    /// </summary>
    public Type TryGetProtoTypeFor(uint payloadType) {
            // C# rejects two case labels with the same constant at compile time, so a payload
            // number entered twice fails the build. The reverse is not checked: nothing here stops
            // two different numbers from returning the same Type. When adding a case, also search
            // for the type name, not only the number.
            switch(payloadType) {
                // 990 is listed first although it is near the top of the range. Its position does
                // not affect matching: 990 resolves to ProtoHelloEvent wherever the case sits.
                case 990: return typeof(ProtoHelloEvent);
                // 107, 108 and 109 form a triple of ...Req, ...Res and ...ErrorRes on consecutive
                // numbers. The same three-number shape repeats at 110–112, 765–767, 135–137 and
                // 760–762. Code that pairs a ...Req number with a single reply therefore does not
                // cover these groups, where two reply types follow the request.
                case 107: return typeof(ProtoTraderAuthReq);
                case 108: return typeof(ProtoTraderAuthRes);
                case 109: return typeof(ProtoTraderAuthErrorRes);
                case 110: return typeof(ProtoCreateDemoAccountReq);
                case 111: return typeof(ProtoCreateDemoAccountRes);
                case 112: return typeof(ProtoCreateDemoAccountErrorRes);
                // 765–767 sit far from 110–112 even though the type names match that group's
                // pattern. No fixed range per feature is used in this switch, so a new number
                // cannot be guessed from its neighbours. Check it against every case.
                case 765: return typeof(ProtoCreateLiveAccountReq);
                case 766: return typeof(ProtoCreateLiveAccountRes);
                case 767: return typeof(ProtoCreateLiveAccountErrorRes);
                // 103–106 are lower than 107 but are listed after it, another sign that the order
                // of cases means nothing to the lookup.
                case 103: return typeof(ProtoGetAuthTokenReq);
                case 104: return typeof(ProtoGetAuthTokenRes);
                case 105: return typeof(ProtoMarketDataAuthReq);
                case 106: return typeof(ProtoMarketDataAuthRes);
                case 131: return typeof(ProtoSubmitTraderFeedbackReq);
                case 132: return typeof(ProtoSubmitTraderFeedbackRes);
                // 120 and 121 are a plain adjacent pair: a ...Req on an even number followed by
                // its ...Res on the next. Many pairs below follow this even/odd shape, but not all
                // of them, so it is not a rule that code can rely on.
                case 120: return typeof(ProtoXGetAccountHistoryReq);
                case 121: return typeof(ProtoXGetAccountHistoryRes);
                // These ...Req and ...Res numbers are not adjacent. 175 maps to
                // ProtoReadyAccountReq while 124 maps to ProtoReadyAccountRes, and the same split
                // holds for 176/125 and 178/126. A reply number here cannot be found by adding one
                // to a request number.
                case 175: return typeof(ProtoReadyAccountReq);
                case 124: return typeof(ProtoReadyAccountRes);
                // 479/480 are placed among 1xx numbers. Grouping follows the type names, not the
                // numeric range, so look up a number by searching for it, not by scanning a
                // region.
                case 479: return typeof(ProtoGetGroupSymbolsForCHubReq);
                case 480: return typeof(ProtoGetGroupSymbolsForCHubRes);
                case 176: return typeof(ProtoReadyGroupReq);
                case 125: return typeof(ProtoReadyGroupRes);
                case 178: return typeof(ProtoReadyTradesListReq);
                case 126: return typeof(ProtoReadyTradesListRes);
                case 127: return typeof(ProtoXTimeReq);
                case 128: return typeof(ProtoXTimeRes);
                case 129: return typeof(ProtoTraderCurrencyListReq);
                case 130: return typeof(ProtoTraderCurrencyListRes);
                case 135: return typeof(ProtoChangePasswordReq);
                case 136: return typeof(ProtoChangePasswordRes);
                case 137: return typeof(ProtoChangePasswordErrorRes);
                case 715: return typeof(ProtoTraderGetPriceSnapshotReq);
                case 716: return typeof(ProtoTraderGetPriceSnapshotRes);
                case 724: return typeof(ProtoManagerGetPriceSnapshotReq);
                case 725: return typeof(ProtoManagerGetPriceSnapshotRes);
                // The deal-list family is spread over 433/434, 477/478 and 455/456. The order-list
                // pair at 457/458 sits right after it. The light and by-position variants each
                // have their own pair instead of sharing the base numbers.
                case 433: return typeof(ProtoDealListReq);
                case 434: return typeof(ProtoDealListRes);
                case 477: return typeof(ProtoLightDealListReq);
                case 478: return typeof(ProtoLightDealListRes);
                case 455: return typeof(ProtoDealListByPositionIdReq);
                case 456: return typeof(ProtoDealListByPositionIdRes);
                case 457: return typeof(ProtoOrderListByPositionIdReq);
                case 458: return typeof(ProtoOrderListByPositionIdRes);
                case 333: return typeof(ProtoChangeSendOwnStatementReq);
                case 334: return typeof(ProtoChangeSendOwnStatementRes);
                case 171: return typeof(ProtoCalculateExpectedMarginReq);
                case 172: return typeof(ProtoCalculateExpectedMarginRes);
                // 345 and 346 both map to ...Req types, and neither has a ...Res case in this
                // switch. Looking up 347, the next number, gives an unrelated
                // ProtoRecalculateDynamicLeverageMarginReq, so it is not a reply to these.
                case 345: return typeof(ProtoLinkOCOOrdersReq);
                case 346: return typeof(ProtoUnLinkOCOOrdersReq);
                case 181: return typeof(ProtoGetAccountEquityReq);
                case 182: return typeof(ProtoGetAccountEquityRes);
                case 190: return typeof(ProtoChangeBasicAccountAttributesReq);
                case 191: return typeof(ProtoChangeBasicAccountAttributesRes);
                case 194: return typeof(ProtoWithdrawReq);
                case 195: return typeof(ProtoWithdrawRes);
                case 196: return typeof(ProtoCancelWithdrawReq);
                case 197: return typeof(ProtoCancelWithdrawRes);
                case 200: return typeof(ProtoGetInitialBalanceReq);
                case 201: return typeof(ProtoGetInitialBalanceRes);
                case 206: return typeof(ProtoManagerGetInitialBalanceReq);
                case 207: return typeof(ProtoManagerGetInitialBalanceRes);
                case 534: return typeof(ProtoGetSymbolDescriptionReq);
                case 535: return typeof(ProtoGetSymbolDescriptionRes);
                // 2, 3, 4 and 6 are the smallest numbers in use, and each maps to an ...Event type
                // with no ...Req partner. 5 sits in the gap between them and returns null.
                case 3: return typeof(ProtoSpotEvent);
                case 2: return typeof(ProtoDepthQuotesEvent);
                case 4: return typeof(ProtoDepthEvent);
                // 143 to 147 all map to ...Req types with no ...Res case in this switch. 147 is
                // listed before 146; the switch resolves both by value, so that order has no
                // effect.
                case 143: return typeof(ProtoNewOrderReq);
                case 144: return typeof(ProtoCancelOrderReq);
                case 145: return typeof(ProtoAmendOrderReq);
                case 147: return typeof(ProtoAmendPositionStopLossTakeProfitReq);
                case 146: return typeof(ProtoClosePositionReq);
                case 719: return typeof(ProtoManagerSetProtectionCloseToMarketReq);
                case 340: return typeof(ProtoOrderStatusReq);
                // 138 maps to ProtoOrderErrorEvent, an ...Event rather than an ...ErrorRes. This
                // family does not use the triple shape seen for 107–109.
                case 138: return typeof(ProtoOrderErrorEvent);
                case 6: return typeof(ProtoTrailingSLChangedEvent);
                // 301–316 hold the manager authentication and password pairs. 307/308 are written
                // before 305/306, and 309/310 after them. Whether they are in order or not, each
                // number still matches only its own case.
                case 301: return typeof(ProtoManagerAuthReq);
                case 302: return typeof(ProtoManagerAuthRes);
                case 303: return typeof(ProtoChangeTraderPasswordReq);
                case 304: return typeof(ProtoChangeTraderPasswordRes);
                case 307: return typeof(ProtoCheckTraderPasswordReq);
                case 308: return typeof(ProtoCheckTraderPasswordRes);
                case 305: return typeof(ProtoChangeManagerPasswordReq);
                case 306: return typeof(ProtoChangeManagerPasswordRes);
                case 309: return typeof(ProtoCheckManagerPasswordReq);
                case 310: return typeof(ProtoCheckManagerPasswordRes);
                case 311: return typeof(ProtoCalculateSwapReq);
                case 312: return typeof(ProtoCalculateSwapRes);
                // 300, 335 and 342 are ...Event types set among request/response pairs in the 3xx
                // range, so the free slots in this range are not contiguous.
                case 300: return typeof(ProtoExecutionEvent);
                case 335: return typeof(ProtoMarginChangedEvent);
                case 342: return typeof(ProtoOCOOrdersLinkageEvent);
                case 313: return typeof(ProtoServerTimeReq);
                case 314: return typeof(ProtoServerTimeRes);
                case 315: return typeof(ProtoSubmitManagerFeedbackReq);
                case 316: return typeof(ProtoSubmitManagerFeedbackRes);
                case 319: return typeof(ProtoCreateTemporaryTraderPasswordReq);
                case 320: return typeof(ProtoCreateTemporaryTraderPasswordRes);
                case 321: return typeof(ProtoOrderDetailsReq);
                case 322: return typeof(ProtoOrderDetailsRes);
                // 336–339 and 347/348 are three recalculation pairs. 340 and 342 are taken
                // elsewhere, so the third pair starts at 347 instead of continuing from 339.
                case 336: return typeof(ProtoRecalculateAccountMarginReq);
                case 337: return typeof(ProtoRecalculateAccountMarginRes);
                case 338: return typeof(ProtoRecalculateSymbolMarginReq);
                case 339: return typeof(ProtoRecalculateSymbolMarginRes);
                case 347: return typeof(ProtoRecalculateDynamicLeverageMarginReq);
                case 348: return typeof(ProtoRecalculateDynamicLeverageMarginRes);
                // The 4xx list requests mostly take an even ...Req number with the ...Res one
                // higher, such as 403/404 and 407/408. 411/412 and 415/416 show that odd starting
                // numbers occur as well.
                case 473: return typeof(ProtoLightGroupListReq);
                case 474: return typeof(ProtoLightGroupListRes);
                case 403: return typeof(ProtoTraderListReq);
                case 404: return typeof(ProtoTraderListRes);
                case 445: return typeof(ProtoIntroducingBrokerListReq);
                case 446: return typeof(ProtoIntroducingBrokerListRes);
                case 467: return typeof(ProtoManagerSymbolListReq);
                case 468: return typeof(ProtoManagerSymbolListRes);
                case 411: return typeof(ProtoManagerListReq);
                case 412: return typeof(ProtoManagerListRes);
                case 407: return typeof(ProtoPositionListReq);
                case 408: return typeof(ProtoPositionListRes);
                case 409: return typeof(ProtoPendingOrderListReq);
                case 410: return typeof(ProtoPendingOrderListRes);
                case 415: return typeof(ProtoLogRecordListReq);
                case 416: return typeof(ProtoLogRecordListRes);
                case 417: return typeof(ProtoBalanceHistoryListReq);
                case 418: return typeof(ProtoBalanceHistoryListRes);
                // 786/787 are placed in the 4xx block next to the balance-history pair whose names
                // they resemble. The numeric gap does not matter to the switch.
                case 786: return typeof(ProtoBonusHistoryListReq);
                case 787: return typeof(ProtoBonusHistoryListRes);
                case 419: return typeof(ProtoExposureSymbolListReq);
                case 420: return typeof(ProtoExposureSymbolListRes);
                case 423: return typeof(ProtoServerSettingsReq);
                case 424: return typeof(ProtoServerSettingsRes);
                case 425: return typeof(ProtoCurrencyListReq);
                case 426: return typeof(ProtoCurrencyListRes);
                case 465: return typeof(ProtoAssetListReq);
                case 466: return typeof(ProtoAssetListRes);
                case 483: return typeof(ProtoAssetByNameReq);
                case 484: return typeof(ProtoAssetByNameRes);
                case 427: return typeof(ProtoPriceStreamListReq);
                case 428: return typeof(ProtoPriceStreamListRes);
                case 429: return typeof(ProtoLiquidityFeedListReq);
                case 430: return typeof(ProtoLiquidityFeedListRes);
                case 431: return typeof(ProtoManagerDealListReq);
                case 432: return typeof(ProtoManagerDealListRes);
                // 459/460 and 461/462 are the ...ByPositionId pairs prefixed Manager, numbered
                // separately from the 455–458 pairs above. 485/486 sits between them in the
                // listing.
                case 459: return typeof(ProtoManagerDealListByPositionIdReq);
                case 460: return typeof(ProtoManagerDealListByPositionIdRes);
                case 485: return typeof(ProtoDealListForCMirrorReq);
                case 486: return typeof(ProtoDealListForCMirrorRes);
                case 461: return typeof(ProtoManagerOrderListByPositionIdReq);
                case 462: return typeof(ProtoManagerOrderListByPositionIdRes);
                case 469: return typeof(ProtoDynamicLeverageListReq);
                case 470: return typeof(ProtoDynamicLeverageListRes);
                case 471: return typeof(ProtoGSLScheduleListReq);
                case 472: return typeof(ProtoGSLScheduleListRes);
                case 569: return typeof(ProtoWithdrawRequestListReq);
                case 570: return typeof(ProtoWithdrawRequestListRes);
                // The Crud...Req/Res pairs from 501 to 520 leave gaps filled by ...ChangedEvent
                // types listed further down: 503, 506, 512, 515 and 518. 509 has no case at all
                // and returns null. Check any new number in this area against the whole switch,
                // not just this block.
                case 501: return typeof(ProtoCrudTraderReq);
                case 502: return typeof(ProtoCrudTraderRes);
                case 507: return typeof(ProtoCrudSymbolReq);
                case 508: return typeof(ProtoCrudSymbolRes);
                case 536: return typeof(ProtoCrudSymbolDescriptionReq);
                case 537: return typeof(ProtoCrudSymbolDescriptionRes);
                case 556: return typeof(ProtoCrudTrendbarReq);
                case 557: return typeof(ProtoCrudTrendbarRes);
                case 504: return typeof(ProtoCrudGroupReq);
                case 505: return typeof(ProtoCrudGroupRes);
                case 510: return typeof(ProtoCrudManagerReq);
                case 511: return typeof(ProtoCrudManagerRes);
                case 538: return typeof(ProtoCrudAssetReq);
                case 539: return typeof(ProtoCrudAssetRes);
                case 545: return typeof(ProtoCrudLiquidityFeedSymbolReq);
                case 546: return typeof(ProtoCrudLiquidityFeedSymbolRes);
                case 513: return typeof(ProtoCrudSwapAndDividendProfileReq);
                case 514: return typeof(ProtoCrudSwapAndDividendProfileRes);
                case 519: return typeof(ProtoChangeBalanceReq);
                case 520: return typeof(ProtoChangeBalanceRes);
                case 516: return typeof(ProtoUpdateServerSettingsReq);
                case 517: return typeof(ProtoUpdateServerSettingsRes);
                case 527: return typeof(ProtoCreatePriceStreamReq);
                case 528: return typeof(ProtoCreatePriceStreamRes);
                case 529: return typeof(ProtoDeletePriceStreamReq);
                case 530: return typeof(ProtoDeletePriceStreamRes);
                case 531: return typeof(ProtoUpdatePriceStreamReq);
                case 532: return typeof(ProtoUpdatePriceStreamRes);
                case 559: return typeof(ProtoCrudDynamicLeverageReq);
                case 560: return typeof(ProtoCrudDynamicLeverageRes);
                case 563: return typeof(ProtoCrudGSLScheduleReq);
                case 564: return typeof(ProtoCrudGSLScheduleRes);
                case 567: return typeof(ProtoUpdateWithdrawReq);
                case 568: return typeof(ProtoUpdateWithdrawRes);
                case 349: return typeof(ProtoGetTraderFirstDepositListReq);
                case 350: return typeof(ProtoGetTraderFirstDepositListRes);
                // 752/753 are listed with the 5xx Crud and update pairs, although they are
                // numbered in the 7xx range.
                case 752: return typeof(ProtoRebuildTrendbarsReq);
                case 753: return typeof(ProtoRebuildTrendbarsRes);
                // Most of these ...ChangedEvent numbers sit inside the gaps of the Crud pairs
                // above, for example 503 between 502 and 504. 183 and 814 come from other ranges.
                // These events have no ...Req or ...Res partners.
                case 503: return typeof(ProtoTraderChangedEvent);
                case 506: return typeof(ProtoGroupChangedEvent);
                case 183: return typeof(ProtoSymbolHasChangesEvent);
                case 558: return typeof(ProtoManagerSymbolChangedEvent);
                case 512: return typeof(ProtoManagerChangedEvent);
                case 518: return typeof(ProtoServerSettingsChangedEvent);
                case 523: return typeof(ProtoCurrencyChangedEvent);
                case 533: return typeof(ProtoPriceStreamChangedEvent);
                case 814: return typeof(ProtoReportChangedEvent);
                case 561: return typeof(ProtoDynamicLeverageChangedEvent);
                case 565: return typeof(ProtoGSLScheduleChangedEvent);
                case 562: return typeof(ProtoTraderPermissionLoseEvent);
                case 566: return typeof(ProtoWithdrawRequestChangedEvent);
                case 540: return typeof(ProtoAssetChangedEvent);
                case 547: return typeof(ProtoLiquidityFeedSymbolChangedEvent);
                case 515: return typeof(ProtoSwapAndDividendProfileChangedEvent);
                // 701–704 and 475/476 are by-id lookups in adjacent ...Req/...Res pairs.
                case 701: return typeof(ProtoLogRecordByIdReq);
                case 702: return typeof(ProtoLogRecordByIdRes);
                case 703: return typeof(ProtoTraderByIdReq);
                case 704: return typeof(ProtoTraderByIdRes);
                case 475: return typeof(ProtoGroupByIdReq);
                case 476: return typeof(ProtoGroupByIdRes);
                // The subscription family runs from 601 to 621 in adjacent pairs, but it is not
                // listed in order: 608/609 come before 603–606. 607 has no case and returns null.
                case 601: return typeof(ProtoSubscribeSpotQuotesReq);
                case 602: return typeof(ProtoSubscribeSpotQuotesRes);
                case 608: return typeof(ProtoUnsubscribeSpotQuotesReq);
                case 609: return typeof(ProtoUnsubscribeSpotQuotesRes);
                case 603: return typeof(ProtoSubscribeDepthQuotesReq);
                case 604: return typeof(ProtoSubscribeDepthQuotesRes);
                case 605: return typeof(ProtoUnsubscribeDepthQuotesReq);
                case 606: return typeof(ProtoUnsubscribeDepthQuotesRes);
                case 610: return typeof(ProtoSubscribeSpotTimestampReq);
                case 611: return typeof(ProtoSubscribeSpotTimestampRes);
                case 612: return typeof(ProtoSubscribeDepthSnapshotReq);
                case 613: return typeof(ProtoSubscribeDepthSnapshotRes);
                case 614: return typeof(ProtoUnsubscribeDepthSnapshotReq);
                case 615: return typeof(ProtoUnsubscribeDepthSnapshotRes);
                // 139/140 and 166/167 are adjacent pairs. The trendbar subscriptions below do not
                // follow that pattern.
                case 139: return typeof(ProtoGetTrendbarsReq);
                case 140: return typeof(ProtoGetTrendbarsRes);
                case 173: return typeof(ProtoGetFirstTrendbarTimestampReq);
                case 174: return typeof(ProtoGetFirstTrendbarTimestampRes);
                case 214: return typeof(ProtoGetFirstTickbarTimestampReq);
                case 215: return typeof(ProtoGetFirstTickbarTimestampRes);
                case 216: return typeof(ProtoTickDataLastUpdateTimeReq);
                case 217: return typeof(ProtoTickDataLastUpdateTimeRes);
                case 166: return typeof(ProtoGetTickbarsReq);
                case 167: return typeof(ProtoGetTickbarsRes);
                case 184: return typeof(ProtoGetRenkoReq);
                case 185: return typeof(ProtoGetRenkoRes);
                case 188: return typeof(ProtoGetRangebarReq);
                case 189: return typeof(ProtoGetRangebarRes);
                // 141 maps to ProtoSubscribeTrendbarsReq, but its ...Res is 148, not 142. 142 maps
                // to the unsubscribe ...Req, whose ...Res is 149. The two requests are adjacent,
                // and so are the two replies.
                case 141: return typeof(ProtoSubscribeTrendbarsReq);
                case 148: return typeof(ProtoSubscribeTrendbarsRes);
                case 142: return typeof(ProtoUnsubscribeTrendbarsReq);
                case 149: return typeof(ProtoUnsubscribeTrendbarsRes);
                // 168 maps only to a ...Req. 169 has no case, so there is no ...Res here for
                // ProtoCurrentTickbarReq.
                case 168: return typeof(ProtoCurrentTickbarReq);
                case 616: return typeof(ProtoEnableStaleQuotesFilteringReq);
                case 617: return typeof(ProtoEnableStaleQuotesFilteringRes);
                case 618: return typeof(ProtoDisableStaleQuotesFilteringReq);
                case 619: return typeof(ProtoDisableStaleQuotesFilteringRes);
                case 620: return typeof(ProtoUnsubscribeSpotTimestampReq);
                case 621: return typeof(ProtoUnsubscribeSpotTimestampRes);
                case 435: return typeof(ProtoCountryListReq);
                case 436: return typeof(ProtoCountryListRes);
                case 154: return typeof(ProtoVersionReq);
                case 155: return typeof(ProtoVersionRes);
                case 437: return typeof(ProtoAssetClassListReq);
                case 438: return typeof(ProtoAssetClassListRes);
                // 158 is an ...Event with no partner. It is set between the 154/155 and 159/160
                // pairs.
                case 158: return typeof(ProtoNewMinuteEvent);
                case 439: return typeof(ProtoOrderListReq);
                case 440: return typeof(ProtoOrderListRes);
                case 443: return typeof(ProtoOrderManagerListReq);
                case 444: return typeof(ProtoOrderManagerListRes);
                case 159: return typeof(ProtoGetTickDataReq);
                case 160: return typeof(ProtoGetTickDataRes);
                case 161: return typeof(ProtoProxyPingReq);
                case 162: return typeof(ProtoProxyPingRes);
                case 441: return typeof(ProtoDealOffsetListReq);
                case 442: return typeof(ProtoDealOffsetListRes);
                case 323: return typeof(ProtoGetPriceLatencyReq);
                case 324: return typeof(ProtoGetPriceLatencyRes);
                case 707: return typeof(ProtoUpdateOrderClientTokenReq);
                case 708: return typeof(ProtoUpdateOrderClientTokenRes);
                // The two deal lookups interleave. 709 is the Manager ...Req and 711 its ...Res,
                // while 710 is the Trader ...Req and 712 its ...Res. Adding one to a request
                // number gives the other family's request.
                case 709: return typeof(ProtoManagerGetDealReq);
                case 711: return typeof(ProtoManagerGetDealRes);
                case 710: return typeof(ProtoTraderGetDealReq);
                case 712: return typeof(ProtoTraderGetDealRes);
                // 856–859 are two adjacent pairs taken from the 85x range, placed here next to
                // other trader lookups.
                case 856: return typeof(ProtoTraderGetGSLScheduleReq);
                case 857: return typeof(ProtoTraderGetGSLScheduleRes);
                case 858: return typeof(ProtoGetDynamicLeverageByIDReq);
                case 859: return typeof(ProtoGetDynamicLeverageByIDRes);
                case 713: return typeof(ProtoClosedPositionListReq);
                case 714: return typeof(ProtoClosedPositionListRes);
                case 720: return typeof(ProtoManagerClosedPositionListReq);
                case 721: return typeof(ProtoManagerClosedPositionListRes);
                case 717: return typeof(ProtoPositionDetailsReq);
                case 718: return typeof(ProtoPositionDetailsRes);
                case 754: return typeof(ProtoPositionDetailsLiteReq);
                case 755: return typeof(ProtoPositionDetailsLiteRes);
                // 738–742 are five Manager...Req types for order and position actions, with no
                // ...Res cases in this switch. The same shape holds for the Dealer...Req types at
                // 836–840, 860 and 861.
                case 738: return typeof(ProtoManagerNewOrderReq);
                case 739: return typeof(ProtoManagerAmendOrderReq);
                case 740: return typeof(ProtoManagerCancelOrderReq);
                case 741: return typeof(ProtoManagerAmendPositionReq);
                case 742: return typeof(ProtoManagerClosePositionReq);
                case 722: return typeof(ProtoEvictTraderReq);
                case 723: return typeof(ProtoEvictTraderRes);
                case 331: return typeof(ProtoPriceFiltersSettingsReq);
                case 332: return typeof(ProtoPriceFiltersSettingsRes);
                case 542: return typeof(ProtoUpdatePriceFiltersSettingsReq);
                case 543: return typeof(ProtoUpdatePriceFiltersSettingsRes);
                case 544: return typeof(ProtoPriceFiltersSettingsChangedEvent);
                // 726, 727, 730 and 731 are ...Event types. The ...Req/...Res pairs 728/729 and
                // 732/733 sit between them.
                case 726: return typeof(ProtoProxyConnectedEvent);
                case 727: return typeof(ProtoProxyDisconnectedEvent);
                case 728: return typeof(ProtoProxyInfoListReq);
                case 729: return typeof(ProtoProxyInfoListRes);
                case 730: return typeof(ProtoTraderLogonEvent);
                case 731: return typeof(ProtoTraderLogoutEvent);
                case 732: return typeof(ProtoTraderSessionInfoListReq);
                case 733: return typeof(ProtoTraderSessionInfoListRes);
                case 734: return typeof(ProtoTraderByLoginReq);
                case 735: return typeof(ProtoTraderByLoginRes);
                case 736: return typeof(ProtoIntroducedTraderListReq);
                case 737: return typeof(ProtoIntroducedTraderListRes);
                // The equity-threshold family uses 743–747, 796–799 and 889–892. 747 is its only
                // ...Event. Because the numbers are scattered, search for the type name prefix to
                // find every member.
                case 743: return typeof(ProtoGetEquityThresholdReq);
                case 744: return typeof(ProtoGetEquityThresholdRes);
                case 796: return typeof(ProtoEquityThresholdListReq);
                case 797: return typeof(ProtoEquityThresholdListRes);
                case 745: return typeof(ProtoSetEquityThresholdReq);
                case 746: return typeof(ProtoSetEquityThresholdRes);
                case 889: return typeof(ProtoSetNewEquityThresholdReq);
                case 890: return typeof(ProtoSetNewEquityThresholdRes);
                case 891: return typeof(ProtoGetNewEquityThresholdReq);
                case 892: return typeof(ProtoGetNewEquityThresholdRes);
                case 798: return typeof(ProtoDeleteEquityThresholdReq);
                case 799: return typeof(ProtoDeleteEquityThresholdRes);
                case 747: return typeof(ProtoEquityThresholdReachedEvent);
                // 748/749 and 788/789 are pairs for paying out. 893/894, 868/869 and 790/791
                // follow as adjacent ...Req/...Res pairs.
                case 748: return typeof(ProtoPayIbCommissionsReq);
                case 749: return typeof(ProtoPayIbCommissionsRes);
                case 788: return typeof(ProtoPayRebatesReq);
                case 789: return typeof(ProtoPayRebatesRes);
                case 893: return typeof(ProtoGetDataForTWRoiReq);
                case 894: return typeof(ProtoGetDataForTWRoiRes);
                case 868: return typeof(ProtoCalculateEquityForRoiReq);
                case 869: return typeof(ProtoCalculateEquityForRoiRes);
                case 790: return typeof(ProtoCalculateRanksReq);
                case 791: return typeof(ProtoCalculateRanksRes);
                case 750: return typeof(ProtoIntroducingBrokerDealListReq);
                case 751: return typeof(ProtoIntroducingBrokerDealListRes);
                case 548: return typeof(ProtoUpdateRebateRateReq);
                case 549: return typeof(ProtoUpdateRebateRateRes);
                case 550: return typeof(ProtoRebateRateUpdatedEvent);
                case 553: return typeof(ProtoTraderUpdatedEvent);
                // 756/757 and 899/900 are the two job pairs. 900 is the highest number in the
                // 8xx–9xx range apart from 990 and 991.
                case 756: return typeof(ProtoEvictDemoAccountLaunchJobReq);
                case 757: return typeof(ProtoEvictDemoAccountLaunchJobRes);
                case 899: return typeof(ProtoInactivityFeeJobReq);
                case 900: return typeof(ProtoInactivityFeeJobRes);
                case 758: return typeof(ProtoManagerGetTraderAuthTokenReq);
                case 759: return typeof(ProtoManagerGetTraderAuthTokenRes);
                case 850: return typeof(ProtoManagerGetAuthTokenReq);
                case 851: return typeof(ProtoManagerGetAuthTokenRes);
                case 852: return typeof(ProtoManagerTokenCheckReq);
                case 853: return typeof(ProtoManagerTokenCheckRes);
                // 760–762 are another ...Req/...Res/...ErrorRes triple.
                case 760: return typeof(ProtoTraderAuthTokenReq);
                case 761: return typeof(ProtoTraderAuthTokenRes);
                case 762: return typeof(ProtoTraderAuthTokenErrorRes);
                case 763: return typeof(ProtoTraderTradedVolumesReq);
                case 764: return typeof(ProtoTraderTradedVolumesRes);
                // 768–779 mix pairs with single events: 770, 771 and 779 are ...Event types. 774,
                // 775 and 776 have no case and return null.
                case 768: return typeof(ProtoTraderRequestIbBecomingReq);
                case 769: return typeof(ProtoTraderRequestIbBecomingRes);
                case 770: return typeof(ProtoTraderIbBecomingRequestApprovedEvent);
                case 771: return typeof(ProtoManagerIbBecomingRequestedEvent);
                case 772: return typeof(ProtoManagerIbBecomingRequestListReq);
                case 773: return typeof(ProtoManagerIbBecomingRequestListRes);
                case 777: return typeof(ProtoManagerDeclineIbBecomingRequestReq);
                case 778: return typeof(ProtoManagerDeclineIbBecomingRequestRes);
                case 779: return typeof(ProtoManagerIbBecomingRequestDeclinedEvent);
                case 780: return typeof(ProtoManagerChangeBonusReq);
                case 781: return typeof(ProtoManagerChangeBonusRes);
                case 782: return typeof(ProtoIBDepositBonusReq);
                case 783: return typeof(ProtoIBDepositBonusRes);
                case 784: return typeof(ProtoConvertBonusToBalanceReq);
                case 785: return typeof(ProtoConvertBonusToBalanceRes);
                case 463: return typeof(ProtoSymbolCategoryListReq);
                case 464: return typeof(ProtoSymbolCategoryListRes);
                case 554: return typeof(ProtoUpdateSymbolTreeReq);
                case 555: return typeof(ProtoUpdateSymbolTreeRes);
                case 794: return typeof(ProtoIntroducingBrokerReq);
                case 795: return typeof(ProtoIntroducingBrokerRes);
                case 897: return typeof(ProtoManagerGetTradersVersionReq);
                case 898: return typeof(ProtoManagerGetTradersVersionRes);
                case 800: return typeof(ProtoGuiSettingsVersionReq);
                case 801: return typeof(ProtoGuiSettingsVersionRes);
                case 802: return typeof(ProtoGuiSettingsReq);
                case 803: return typeof(ProtoGuiSettingsRes);
                // The report family 808–813 is adjacent pairs. Its ...ChangedEvent, 814, is listed
                // much earlier among the other events.
                case 808: return typeof(ProtoReportListReq);
                case 809: return typeof(ProtoReportListRes);
                case 810: return typeof(ProtoUpdateReportReq);
                case 811: return typeof(ProtoUpdateReportRes);
                case 812: return typeof(ProtoGenerateReportReq);
                case 813: return typeof(ProtoGenerateReportRes);
                // 815 maps only to ProtoTraderLogoutReq. The next number, 816, starts the
                // dealing-settings pair, so there is no ...Res slot for it.
                case 815: return typeof(ProtoTraderLogoutReq);
                case 816: return typeof(ProtoDealingSettingsReq);
                case 817: return typeof(ProtoDealingSettingsRes);
                case 818: return typeof(ProtoUpdateDealingSettingsReq);
                case 819: return typeof(ProtoUpdateDealingSettingsRes);
                case 843: return typeof(ProtoDealingSettingsUpdatedEvent);
                // The manual-deal family spans 820–835. 820 is an ...Event listed after 821/822,
                // and 825, 828 and 835 are ...Event types placed after their pairs.
                case 821: return typeof(ProtoManualDealListReq);
                case 822: return typeof(ProtoManualDealListRes);
                case 820: return typeof(ProtoNewManualDealEvent);
                case 823: return typeof(ProtoManualDealClaimReq);
                case 824: return typeof(ProtoManualDealClaimRes);
                case 825: return typeof(ProtoManualDealClaimedEvent);
                case 826: return typeof(ProtoManualDealUnclaimReq);
                case 827: return typeof(ProtoManualDealUnclaimRes);
                case 828: return typeof(ProtoManualDealUnclaimedEvent);
                case 829: return typeof(ProtoManualDealResetReq);
                case 830: return typeof(ProtoManualDealResetRes);
                case 831: return typeof(ProtoManualDealRejectReq);
                case 832: return typeof(ProtoManualDealRejectRes);
                case 833: return typeof(ProtoManualDealExecuteReq);
                case 834: return typeof(ProtoManualDealExecuteRes);
                case 835: return typeof(ProtoManualDealProcessedEvent);
                // 883–887 follow a five-number shape: Crud...Req, Crud...Res, ...ChangedEvent,
                // ...ListReq, ...ListRes. The same shape appears at 360–399 and 581–585.
                case 883: return typeof(ProtoCrudMaxAutoExecutionSizeProfileReq);
                case 884: return typeof(ProtoCrudMaxAutoExecutionSizeProfileRes);
                case 885: return typeof(ProtoMaxAutoExecutionSizeProfileChangedEvent);
                case 886: return typeof(ProtoMaxAutoExecutionSizeProfileListReq);
                case 887: return typeof(ProtoMaxAutoExecutionSizeProfileListRes);
                case 836: return typeof(ProtoDealerNewOrderReq);
                case 837: return typeof(ProtoDealerAmendOrderReq);
                case 838: return typeof(ProtoDealerCancelOrderReq);
                case 839: return typeof(ProtoDealerAmendPositionReq);
                case 840: return typeof(ProtoDealerClosePositionReq);
                case 860: return typeof(ProtoDealerLinkOCOOrdersReq);
                case 861: return typeof(ProtoDealerUnLinkOCOOrdersReq);
                // 841/842, 862/863 and 864/865 are light-symbol and conversion pairs. 863 and 865
                // are odd, as the ...Res side usually is here.
                case 841: return typeof(ProtoLightSymbolListReq);
                case 842: return typeof(ProtoLightSymbolListRes);
                case 862: return typeof(ProtoFavoriteLightSymbolsReq);
                case 863: return typeof(ProtoFavoriteLightSymbolsRes);
                case 864: return typeof(ProtoGetSymbolsForConversionReq);
                case 865: return typeof(ProtoGetSymbolsForConversionRes);
                case 163: return typeof(ProtoSymbolByIdReq);
                case 164: return typeof(ProtoSymbolByIdRes);
                case 186: return typeof(ProtoSymbolByNameReq);
                case 187: return typeof(ProtoSymbolByNameRes);
                case 179: return typeof(ProtoAssetByIdReq);
                case 180: return typeof(ProtoAssetByIdRes);
                // 991 is the highest number in the switch and maps to a ...Req with no ...Res
                // case. Any number above it reaches the default branch.
                case 991: return typeof(ProtoPublishMessageToTradeReactorReq);
                case 844: return typeof(ProtoChangeLiveTrendbarReq);
                case 845: return typeof(ProtoChangeLiveTrendbarRes);
                case 846: return typeof(ProtoAssetClassChangedEvent);
                case 847: return typeof(ProtoAssetClassDeletedEvent);
                case 848: return typeof(ProtoSymbolCategoryChangedEvent);
                case 849: return typeof(ProtoSymbolCategoryDeletedEvent);
                case 854: return typeof(ProtoGetOrderActionIPReq);
                case 855: return typeof(ProtoGetOrderActionIPRes);
                // 198/199 are a low-numbered pair placed among 8xx entries. 870 and 871 are two
                // ...Req types with no ...Res cases.
                case 198: return typeof(ProtoCalculateTradeStatisticsReq);
                case 199: return typeof(ProtoCalculateTradeStatisticsRes);
                case 870: return typeof(ProtoForceClosePositionReq);
                case 871: return typeof(ProtoForceOpenPositionReq);
                case 895: return typeof(ProtoGetEquityChartReq);
                case 896: return typeof(ProtoGetEquityChartRes);
                case 351: return typeof(ProtoCreateSubAccountReq);
                case 352: return typeof(ProtoCreateSubAccountRes);
                case 218: return typeof(ProtoGetLegalEntityListReq);
                case 219: return typeof(ProtoGetLegalEntityListRes);
                case 220: return typeof(ProtoGetLegalEntityByIdReq);
                case 221: return typeof(ProtoGetLegalEntityByIdRes);
                case 353: return typeof(ProtoGetDailyTradersReportReq);
                case 354: return typeof(ProtoGetDailyTradersReportRes);
                case 355: return typeof(ProtoManagerBalanceTransferReq);
                case 356: return typeof(ProtoManagerBalanceTransferRes);
                case 357: return typeof(ProtoCrudLegalEntityReq);
                case 358: return typeof(ProtoCrudLegalEntityRes);
                case 359: return typeof(ProtoLegalEntityChangedEvent);
                // From 360 to 399, most profiles take five consecutive numbers: Crud ...Req, Crud
                // ...Res, ...ChangedEvent, ...ListReq, ...ListRes. 370–374 differ because they
                // hold the sentiment subscription types. The holiday profile uses 400–402 for its
                // first three slots, then 447/448, because 403 and onward already map to the
                // trader list.
                case 360: return typeof(ProtoCrudScheduleProfileReq);
                case 361: return typeof(ProtoCrudScheduleProfileRes);
                case 362: return typeof(ProtoScheduleProfileChangedEvent);
                case 363: return typeof(ProtoScheduleProfileListReq);
                case 364: return typeof(ProtoScheduleProfileListRes);
                case 365: return typeof(ProtoCrudCommissionProfileReq);
                case 366: return typeof(ProtoCrudCommissionProfileRes);
                case 367: return typeof(ProtoCommissionProfileChangedEvent);
                case 368: return typeof(ProtoCommissionProfileListReq);
                case 369: return typeof(ProtoCommissionProfileListRes);
                case 370: return typeof(ProtoSubscribeSentimentReq);
                case 371: return typeof(ProtoSubscribeSentimentRes);
                case 372: return typeof(ProtoUnsubscribeSentimentReq);
                case 373: return typeof(ProtoUnsubscribeSentimentRes);
                case 374: return typeof(ProtoSentimentEvent);
                case 375: return typeof(ProtoCrudVolumeProfileReq);
                case 376: return typeof(ProtoCrudVolumeProfileRes);
                case 377: return typeof(ProtoVolumeProfileChangedEvent);
                case 378: return typeof(ProtoVolumeProfileListReq);
                case 379: return typeof(ProtoVolumeProfileListRes);
                case 380: return typeof(ProtoCrudExecutionProfileReq);
                case 381: return typeof(ProtoCrudExecutionProfileRes);
                case 382: return typeof(ProtoExecutionProfileChangedEvent);
                case 383: return typeof(ProtoExecutionProfileListReq);
                case 384: return typeof(ProtoExecutionProfileListRes);
                case 385: return typeof(ProtoCrudProtectionProfileReq);
                case 386: return typeof(ProtoCrudProtectionProfileRes);
                case 387: return typeof(ProtoProtectionProfileChangedEvent);
                case 388: return typeof(ProtoProtectionProfileListReq);
                case 389: return typeof(ProtoProtectionProfileListRes);
                case 390: return typeof(ProtoCrudSwapFreeProfileReq);
                case 391: return typeof(ProtoCrudSwapFreeProfileRes);
                case 392: return typeof(ProtoSwapFreeProfileChangedEvent);
                case 393: return typeof(ProtoSwapFreeProfileListReq);
                case 394: return typeof(ProtoSwapFreeProfileListRes);
                case 395: return typeof(ProtoCrudHolidayReq);
                case 396: return typeof(ProtoCrudHolidayRes);
                case 397: return typeof(ProtoHolidayChangedEvent);
                case 398: return typeof(ProtoHolidayListReq);
                case 399: return typeof(ProtoHolidayListRes);
                case 400: return typeof(ProtoCrudHolidayProfileReq);
                case 401: return typeof(ProtoCrudHolidayProfileRes);
                case 402: return typeof(ProtoHolidayProfileChangedEvent);
                case 447: return typeof(ProtoHolidayProfileListReq);
                case 448: return typeof(ProtoHolidayProfileListRes);
                // 222–225 are two adjacent alias-lookup pairs. Each alias name stays exactly as
                // written in its type.
                case 222: return typeof(ProtoSymbolByTradingCentralAliasReq);
                case 223: return typeof(ProtoSymbolByTradingCentralAliasRes);
                case 224: return typeof(ProtoSymbolByAutochartistAliasReq);
                case 225: return typeof(ProtoSymbolByAutochartistAliasRes);
                case 792: return typeof(ProtoChangeBalanceByTraderReq);
                case 793: return typeof(ProtoChangeBalanceByTraderRes);
                case 481: return typeof(ProtoCombinedDealListReq);
                case 482: return typeof(ProtoCombinedDealListRes);
                case 487: return typeof(ProtoSymbolAliasListReq);
                case 488: return typeof(ProtoSymbolAliasListRes);
                case 489: return typeof(ProtoLiquidityFeedSymbolListReq);
                case 490: return typeof(ProtoLiquidityFeedSymbolListRes);
                case 571: return typeof(ProtoCreateSymbolReq);
                case 572: return typeof(ProtoCreateSymbolRes);
                // 872 is a lone ...Req placed between 572 and 573. It belongs to the 8xx range and
                // does not extend the symbol archive sequence.
                case 872: return typeof(ProtoManagerLogoutReq);
                case 573: return typeof(ProtoArchiveSymbolReq);
                case 574: return typeof(ProtoArchiveSymbolRes);
                case 575: return typeof(ProtoSymbolArchivedEvent);
                case 576: return typeof(ProtoArchivedSymbolByIdReq);
                case 577: return typeof(ProtoArchivedSymbolByIdRes);
                case 578: return typeof(ProtoRestoreSymbolReq);
                case 579: return typeof(ProtoRestoreSymbolRes);
                case 580: return typeof(ProtoSymbolRestoredEvent);
                case 493: return typeof(ProtoLightSwapAndDividendProfileListReq);
                case 494: return typeof(ProtoLightSwapAndDividendProfileListRes);
                case 495: return typeof(ProtoSwapAndDividendProfileByIdReq);
                case 496: return typeof(ProtoSwapAndDividendProfileByIdRes);
                case 113: return typeof(ProtoTrendbarListReq);
                case 114: return typeof(ProtoTrendbarListRes);
                case 226: return typeof(ProtoManagerByIdReq);
                case 227: return typeof(ProtoManagerByIdRes);
                // 581–585 use the same five-number Crud, event and list shape as the profiles
                // above.
                case 581: return typeof(ProtoCrudTradeNotificationProfileReq);
                case 582: return typeof(ProtoCrudTradeNotificationProfileRes);
                case 583: return typeof(ProtoTradeNotificationProfileChangedEvent);
                case 584: return typeof(ProtoTradeNotificationProfileListReq);
                case 585: return typeof(ProtoTradeNotificationProfileListRes);
                case 228: return typeof(ProtoManagerLightTraderListReq);
                case 229: return typeof(ProtoManagerLightTraderListRes);
                case 230: return typeof(ProtoManagerConversionFeeStatsReq);
                case 231: return typeof(ProtoManagerConversionFeeStatsRes);
                case 551: return typeof(ProtoInsertTrendbarReq);
                case 552: return typeof(ProtoInsertTrendbarRes);
                case 586: return typeof(ProtoDeleteTrendbarReq);
                case 587: return typeof(ProtoDeleteTrendbarRes);
                // 588 is a lone ...Event at the end of the 58x numbers, with no ...Req or ...Res
                // partner.
                case 588: return typeof(ProtoSocialHistStatsEvent);
                // 622–625 are ...Unauthorized variants with their own adjacent pairs. They are
                // numbered apart from 113/114 and 166/167, so each variant is looked up by its own
                // number.
                case 622: return typeof(ProtoTrendbarListUnauthorizedReq);
                case 623: return typeof(ProtoTrendbarListUnauthorizedRes);
                case 624: return typeof(ProtoGetTickbarsUnauthorizedReq);
                case 625: return typeof(ProtoGetTickbarsUnauthorizedRes);
                // Any number without a case ends here, including gaps such as 5, 509, 607 and 774.
                // The method returns null instead of throwing, so an unknown payload type never
                // raises an exception from this lookup and the caller decides what to do with it.
                default: return null;
            }
        }
}}
