/*
 * Creates two multi-instance performance counter categories when an installer tool runs this
 * assembly: one for method calls and one for GSql executions. Each category name includes the
 * executing assembly's version, so builds with different versions install separate categories.
 * Both installers are added as children, so they are installed and uninstalled together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;

namespace VALRELIO.Runtime.Installer
{
    [RunInstaller(true)]
    public class PerfsInstaller : System.Configuration.Install.Installer
    {
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PerformanceCounterInstaller valrelioInvokeCountersInstaller;
        private PerformanceCounterInstaller gsqlExecCountersInstaller;
        /// <summary>
        /// Public constructor, which initializes the component by calling the InitializeComponent 
        /// method. 
        /// </summary>
        public PerfsInstaller()
        {
            // This call is required by the Visual Component Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each AverageTimer32 counter must be followed directly by its AverageBase counter,
        /// because Windows divides by the base that comes right after it. Reordering these entries
        /// breaks the duration averages.
        /// </summary>
        private void InitializeComponent()
        {
            this.valrelioInvokeCountersInstaller = new PerformanceCounterInstaller();
            this.gsqlExecCountersInstaller = new PerformanceCounterInstaller();

            this.valrelioInvokeCountersInstaller.CategoryName = "VALRELIO Platform " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + " Method Invoke";
            this.valrelioInvokeCountersInstaller.CategoryType = System.Diagnostics.PerformanceCounterCategoryType.MultiInstance;
            this.valrelioInvokeCountersInstaller.Counters.AddRange(new System.Diagnostics.CounterCreationData[] {
	            new System.Diagnostics.CounterCreationData("Calls","对此操作的调用次数。",
                    System.Diagnostics.PerformanceCounterType.NumberOfItems32),
                new System.Diagnostics.CounterCreationData("Calls Per Second",
                    "一秒内对此操作调用的次数。可使用以下公式计算其值：(N 1 - N 0 ) / ( (D 1 -D 0 ) / F)",System.Diagnostics.PerformanceCounterType.RateOfCountsPerSecond32 ),
                new System.Diagnostics.CounterCreationData("Calls Outstanding","对此操作正在进行的调用的次数。",System.Diagnostics.PerformanceCounterType.NumberOfItems32),
                new System.Diagnostics.CounterCreationData("Calls Failed",
                    "此操作中出现未处理异常的调用数量。该操作中每出现一个未处理的异常，此计数器就会增加。",
                    System.Diagnostics.PerformanceCounterType.NumberOfItems32),
                new System.Diagnostics.CounterCreationData("Call Failed Per Second",
                    "该操作中每秒钟出现未处理异常的调用数目。可使用以下公式计算其值：(N 1 - N 0 ) / ( (D 1 -D 0 ) / F)。该操作中每出现一个未处理的异常，此计数器就会增加。",System.Diagnostics.PerformanceCounterType.RateOfCountsPerSecond32 ),
                new System.Diagnostics.CounterCreationData("Call Duration",
                    "调用该操作的平均持续时间。平均持续时间根据此公式计算：：((N 1 -N 0)/F)/(B 1 -B 0)。",
                        System.Diagnostics.PerformanceCounterType.AverageTimer32),
                new System.Diagnostics.CounterCreationData("Call Duration Base","Call Duration中统计的调用次数",System.Diagnostics.PerformanceCounterType.AverageBase)        
        });
                // 
            // gsqlExecCountersInstaller
            // 
            this.gsqlExecCountersInstaller.CategoryName = "VALRELIO Platform " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + " GSql";
            this.gsqlExecCountersInstaller.CategoryType = System.Diagnostics.PerformanceCounterCategoryType.MultiInstance;
          
            this.gsqlExecCountersInstaller.Counters.AddRange(new System.Diagnostics.CounterCreationData[] {
	            new System.Diagnostics.CounterCreationData("GSql Execs","总共执行GSql语句的次数",
                    System.Diagnostics.PerformanceCounterType.NumberOfItems32),
                new System.Diagnostics.CounterCreationData("Execs Per Second",
                    "一秒内执行GSql语句的次数。可使用以下公式计算其值：(N 1 - N 0 ) / ( (D 1 -D 0 ) / F)",System.Diagnostics.PerformanceCounterType.RateOfCountsPerSecond32 ),
                new System.Diagnostics.CounterCreationData("Execs Outstanding","正在执行中的GSQL语句数。",System.Diagnostics.PerformanceCounterType.NumberOfItems32),
                new System.Diagnostics.CounterCreationData("Execs Failed",
                    "执行失败的GSQL语句数",
                    System.Diagnostics.PerformanceCounterType.NumberOfItems32),
               new System.Diagnostics.CounterCreationData("Exec Duration",
                    "平均执行一条GSQL语句花的时间。平均持续时间根据此公式计算：：((N 1 -N 0)/F)/(B 1 -B 0)。",
                        System.Diagnostics.PerformanceCounterType.AverageTimer32),
                new System.Diagnostics.CounterCreationData("Exec Duration Base","Exec Duration中统计的调用次数",System.Diagnostics.PerformanceCounterType.AverageBase)   
        });
            //
            // Installers
            //
            this.Installers.AddRange(new System.Configuration.Install.Installer[]{
                this.valrelioInvokeCountersInstaller, this.gsqlExecCountersInstaller
            });
        }
        #endregion
    }
}
