using System.IO.Ports;
using System.Windows;
using System.Windows.Threading;

/// <summary>
/// Members after SP_WORKBAD take consecutive numbers from 0, so inserting or reordering shifts
/// every later value.
/// </summary>
public enum eSP
{
    /// <summary>
    /// 작업물 불량 조회
    /// </summary>
    SP_WORKBAD = 0,
    /// <summary>
    /// 대시보드  작업자 현황
    /// </summary>
    SP_WORKCOUNT,
    /// <summary>
    /// 작업자 중지 사유
    /// </summary>
    SP_WORKSTOP,
    /// <summary>
    /// 작업자 작업 사항(작업자 헤더)
    /// </summary>
    SP_WORKLIST,
    /// <summary>
    /// 작업자 작업 사항(작업자 상세)
    /// </summary>
    SP_WORKDETAIL,
    /// <summary>
    /// 작지(작업자 바코드 허가)
    /// </summary>
    SP_WORKORDER,
    /// <summary>
    /// 작업물이력_투입
    /// </summary>
    SP_PPZ100,
    /// <summary>
    /// 작업물이력_이동
    /// </summary>
    SP_PPZ370,
    /// <summary>
    /// 작업물이력_불량
    /// </summary>
    SP_PPZ375,
    /// <summary>
    /// 작업자S_P 이력
    /// </summary>
    SP_PPC100_PR,
    /// <summary>
    /// 작업자 S.P 투입
    /// </summary>
    SP_PPZ100P,
    /// <summary>
    /// 비젼S.P 검사 이력
    /// </summary>
    SP_QMP100,
    /// <summary>
    /// 공정 상태 폴칭에서 조회
    /// </summary>
    SP_PPW100,
    /// <summary>
    /// 공정 이력 
    /// </summary>
    SP_SCU100,
    /// <summary>
    /// 보드 이력
    /// </summary>
    SP_BCA200V,
    /// <summary>
    /// 보드 이력2
    /// </summary>
    SP_BCA200V2,
    /// <summary>
    /// 검사부 불량 수 체크
    /// </summary>
    SP_BAD,
    /// <summary>
    /// 검사부 STOP 이벤트 수 체크
    /// </summary>
    SP_STOP,
    /// <summary>
    /// 검사부 ORDER 이벤트 수 체크
    /// </summary>
    SP_PORDER,
    /// <summary>
    /// 검사부 ORDER 자재 체크
    /// </summary>
    SP_D2PLAN,
    /// <summary>
    /// 검사부 ORDER 수량 체크
    /// </summary>
    SP_WORKORDER_PRESS,
    SP_IOT_COUNT,
    /// <summary>
    /// 검사부 작업자 작업 체크
    /// </summary>
    SP_WORKFINISH,
    /// <summary>
    /// 검사부 작업시간 체크
    /// </summary>
    SP_WORKTIME,
    SP_BOARD_COUNT,
    SP_BOARD_LAMP

}
/// <summary>
/// Kind of database operation, from 0 in declared order.
/// </summary>
public enum qryType
{
    SELECT,
    SAVE,
    DELETE
}
