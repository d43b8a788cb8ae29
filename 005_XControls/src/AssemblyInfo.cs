using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// 어셈블리 정보는 다음 특성 집합을 통해 제어됩니다.
// 어셈블리와 관련된 정보를 변경하려면
// 이 특성 값을 변경하십시오.
[assembly: AssemblyTitle("XControls")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("XControls")]
[assembly: AssemblyCopyright("Copyright ©  2015")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// ComVisible을 false로 설정하면 이 어셈블리의 형식이 COM 구성 요소에 
// 표시되지 않게 됩니다. COM에서 이 어셈블리의 형식에 액세스하려면
// 해당 형식에서 ComVisible 특성을 true로 설정하십시오.
[assembly: ComVisible(false)]

// Typelib가 COM에 노출되면 다음 GUID가 사용됩니다.
[assembly: Guid("bb234622-521c-493c-800d-1931db8b36d0")]

// 어셈블리 버전 정보는 다음 네 가지 값으로 구성됩니다.
//
//      주 버전
//      부 버전 
//      빌드 번호
//      수정 버전
//
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.2.4")]
