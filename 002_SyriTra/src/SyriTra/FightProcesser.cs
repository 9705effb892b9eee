/*
 * Runs one level as a queue of ProcessBase steps built from the level's flow table. SetLevelData
 * loads the level and player, fills the queue and sets it running. OnUpdate then runs one step at
 * a time: it enters each step when dequeued and moves it to a completed list once it returns Next.
 * OnLeave for completed steps is deferred to the top of the next OnUpdate, even while paused. A
 * single background step, when present, runs first and holds the queue back. When both the queue
 * and the current step are empty, the level is won.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SyriTra
{
    public class FightProcesser : GF.Core.Behaviour.BaseBehaviour
    {
        public Player Player { get; set; }

        public WordLevelEntity LevelData{get;set;}

        /// <summary>
        /// These are steps waiting to run, in flow order. Each gets OnEnter only when OnUpdate
        /// dequeues it, not when it is added.
        /// </summary>
        private Queue<ProcessBase> _processList;
        /// <summary>
        /// These are steps whose OnLeave is still due. The list is drained at the top of every
        /// OnUpdate, so a step leaves one frame after it finishes or is stopped.
        /// </summary>
        private List<ProcessBase> _completeProcessList;

        /// <summary>
        /// There is at most one background step. While it returns anything but Next, OnUpdate
        /// returns before touching the current step or the queue.
        /// </summary>
        private ProcessBase _backgroundProcessBase;
        private ProcessBase _currentProcess;
        private bool _finished;
        /// <summary>
        /// _running gates all per-frame step work and is cleared by pause, death, stop and win.
        /// _finished also stops FightContext updates once the level is won or exited.
        /// </summary>
        private bool _running;

        private FightContext _fightContext;

        //暂停按钮指令 0继续游戏 1 退出游戏
        private int _exitCommand;

        private int _level;
        /// <summary>
        /// The QuitFight listener is added once per instance, and nothing in this class removes it.
        /// </summary>
        public FightProcesser() : base("FightProcesser")
        {
            _processList = new Queue<ProcessBase>();
            _completeProcessList = new List<ProcessBase>();
            _backgroundProcessBase = null;

            // 添加监听退出游戏的事件 监听退出事件
            GameEntry.Event.AddListenner((int)CommonEventId.QuitFight, onFightExit);
        }

        // 退出事件
        private void onFightExit(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
        {
            // Any _exitCommand value other than 0 or 1 makes QuitFight do nothing here.
            if (_exitCommand == 0)
            {
                // 打开暂停界面
                GameEntry.UI.OpenUIForm(UIFormId.UIPause, null);
            }
            else if (_exitCommand == 1)
            {
                GameEntry.UI.CloseUIForm(UIFormId.UIPause);
            }
        }

        // 设置关卡
        public bool SetLevelData(int level)
        {
            _level = level;
            LevelData = GameEntry.DataTable.WordLevelDB.GetEntity(level);

            WordPlayerEntity playerData = GameEntry.DataTable.WordPlayerDB.GetEntity(LevelData.PlayerId);
            WordEntity wordData = GameEntry.DataTable.WordDB.GetEntity(playerData.Word1Id);
            // Player is assigned only inside the spawn callback, from the first word of the
            // level's player data. It may still be null when this method returns if the pool calls
            // back later.
            GameEntry.ObjectPoolHelper.LoadAssetTrans(GF.Core.PoolGrade.NoDestroy, wordData.AssetPath, (trans) =>
            {
                Player = GameEntry.ObjPool.Alloc<Player>();
                Player.SetPlayerInfo(playerData);
                Player.go = trans.gameObject;
            });


            _running = false;

            _fightContext = GameEntry.Context.GetContext<FightContext>();
            //把关卡序号, 记录到战斗的 FightContext 中
            _fightContext.LevelId = level;
            _finished = false;

            // Steps left over from an earlier run move to the completed list, so their OnLeave
            // runs on the next update rather than here.
            StopProcess();

            _fightContext.Reset();

            //获得该关卡的流程线	01|02
            List<int> flowIdLst = FightCoreHelpers.SplitString2IntList(LevelData.LevelFlowId,'|');

            // A level with no flow ids returns false and stays not running.
            if (flowIdLst.Count <= 0)
                return false;

            //根据流程线, 创建流程对象,并且加入到 FightProcess 中
            foreach (var flowId in flowIdLst)
            {
                WordLevelFlowEntity flowData = GameEntry.DataTable.WordLevelFlowDB.GetEntity(flowId);
                ProcessBase process = ProcessFactory.GetProcessByType(flowData.EventType);
                // Flow types the factory does not map give null and are skipped, so the queue can
                // be shorter than the id list.
                if (process != null)
                {
                    process.InitData(flowData);
                    AddProcess(process);
                }
            }
            // If every flow type was skipped, this does nothing; the method still returns true but
            // the level stays idle.
            StartProcess();

            return true;
        }

        // 进入下一关
        public bool NextLevel(int id)
        {
            //退出战斗对象
            ExitLevel();
            //再次进入战斗对象
            return SetLevelData(id);
        }

        // 重玩
        public bool ReplayLevel()
        {
            ExitLevel();
            // This reuses the level id saved by the last SetLevelData call.
            return SetLevelData(_level);
        }

        // 成功
        public void Success()
        {
            Stop();
        }

        // 清空
        public void Clearn()
        {
            Player = null;
        }

        // 退出关卡
        public void ExitLevel()
        {
            GameEntry.AudioMgr.StopBackgroundMusic();
            // Stop does nothing while Player is null, so steps stay queued if the player never
            // spawned.
            Stop();
            _finished = true;
            _fightContext.Release();

            Chunk chunk = GameEntry.ChunkList.CurrentChunk;
            // With an active chunk, the player is handed to it through ReleaseDot and Player is
            // not cleared here. Otherwise the player is released directly and the field is nulled.
            if (chunk != null)
            {
                chunk.ReleaseDot(Player);
            }
            else if (Player != null)
            {
                Player.Release();
                Player = null;
            }

            GameEntry.ChunkList.Release();
            GameEntry.ChunkList.CurrentChunk = null;
        }

        // 暂停
        public void Pause()
        {
            _running = false;
        }

        // 继续游戏
        public void ContinueGame()
        {
            _running = true;
        }

        // 玩家死亡
        public void PlayerDie()
        {
            // 通知服务器
            GameEntry.Sdk.SendCustomEvent(SDKEventID.PlayerDie, null, null);

            // 关闭暂停窗口
            GameEntry.UI.CloseUIForm(UIFormId.UIPause);
            // 关闭倍镜
            GameEntry.UI.CloseUIForm(UIFormId.UIFight);
            // 关闭开火按钮
            GameEntry.UI.CloseUIForm(UIFormId.UIFight);

            _running = false;
            GameEntry.UI.OpenUIForm(UIFormId.UIResultFail, null);
            // 停止回调
            StopProcess();
        }

        //添加流程线
        public void AddProcess(ProcessBase value)
        {
            if (value == null)
                return;

            _processList.Enqueue(value);
        }

        //添加后台处理流程线
        public void AddBackgroudProcess(ProcessBase value)
        {
            if (value == null)
                return;

            // A second background step is ignored while one is active. The accepted one is entered
            // at once, not on the next update.
            if (_backgroundProcessBase != null)
                return;

            _backgroundProcessBase = value;
            _backgroundProcessBase.OnEnter();
        }

        // 启动流程
        public void StartProcess()
        {
            if (_processList.Count < 1)
                return;

            _running = true;
        }

        // 停止流程
        public void StopProcess()
        {
            if (_currentProcess != null)
            {
                _completeProcessList.Add(_currentProcess);
                _currentProcess = null;
            }

            foreach (var process in _processList)
            {
                _completeProcessList.Add(process);
            }

            _processList.Clear();

            if (_backgroundProcessBase != null)
                _backgroundProcessBase.OnLeave();
            _backgroundProcessBase = null;

            _running = false;
        }

        public void Stop()
        {
            // Without a spawned player, no steps are stopped.
            if (Player == null)
                return;

            StopProcess();
        }

        public override void OnLateUpdate(float deltaTime)
        {
            base.OnLateUpdate(deltaTime);
            if (!_running)
                return;

            if (!_finished)
                _fightContext.OnLateUpdate(deltaTime);
        }

        public override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);

            //清空调试信息
            GameEntry.Context.GetContext<FightContext>().ClearDebugMsg();

            //处理完成的流程线
            if (_completeProcessList.Count > 0)
            {
                // Draining happens before the _running check, so stopped steps still leave while
                // paused or after death.
                foreach (ProcessBase process in _completeProcessList)
                    process.OnLeave();

                _completeProcessList.Clear();
            }

            if (!_running)
                return;

            if (!_finished)
                _fightContext.OnUpdate(deltaTime);

            // 处理后台事件
            if (_backgroundProcessBase != null)
            {
                ProcessResult backgroundResult = _backgroundProcessBase.OnExecute(deltaTime);
                if (backgroundResult == ProcessResult.Next)
                {
                    _completeProcessList.Add(_backgroundProcessBase);
                    _backgroundProcessBase = null;
                }
                else
                {
                    // The queue is held back for as long as the background step keeps running.
                    return;
                }
            }

            // 当前事件
            if (_currentProcess != null)
            {
                ProcessResult ret = _currentProcess.OnExecute(deltaTime);
                if (ret == ProcessResult.Next)
                {
                    _completeProcessList.Add(_currentProcess);
                    _currentProcess = null;
                }
                // This returns even after a step finishes, so the next step is entered on the
                // following frame.
                return;
            }

            // 执行所有事件
            if (_processList.Count > 0)
            {
                _currentProcess = _processList.Dequeue();
                _currentProcess.OnEnter();
            }
            else
            {
                // This is reached only when no step is current and the queue is empty. If sound
                // entry 5 is missing, the method returns and the win branch is retried every
                // frame.
                WordSoundEntity soundData = GameEntry.DataTable.WordSoundDB.GetEntity(5);
                if (soundData == null)
                {
                    return;
                }

                string audioPath=soundData.Value;
                GameEntry.AudioMgr.PlayMultipleSound(audioPath,false);
                
                GameEntry.UI.OpenUIForm(UIFormId.UIResultWin, null);
                
                // Clearing both flags stops further step and context updates until SetLevelData
                // runs again.
                _running = false;
                _finished = true;
            }
        }
    }
}
