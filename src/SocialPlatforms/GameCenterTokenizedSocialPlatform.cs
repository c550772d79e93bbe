/*
 * Logs the player into the private server through Game Center. The constructor subscribes four
 * static GameCenterManager events, and Deinit unsubscribes them. AuthenticateLocalPlayer stores
 * the callbacks and starts Game Center authentication. On success, an identity verification
 * signature is requested; its fields, the player alias and id, and the current private server
 * login token are then sent through Protocol.AuthenticateWithGameCenter. A failure at either step
 * goes to CallFailCallback.
 */
using System.Collections.Generic;
using SaveData;
using UnityEngine;
using Prime31;
using SocialProtocol;
using SocialProtocol.DTO;


namespace SocialPlatforms
{
    public class GameCenterTokenizedSocialPlatform : BaseTokenizedSocialPlatform
    {
        public GameCenterTokenizedSocialPlatform()
        {
            // The static events hold this instance's handlers until Deinit runs, so the instance
            // keeps receiving results until then.
            SubscribeToAllEvents();    
        }

        public override SocialNetworkType socialNetworkType
        {
            get
            {
                return SocialNetworkType.GameCenter;
            }
        }

        public override void Deinit()
        {
            UnsubscribeFromAllEvents();
        }
        
        public override void AuthenticateLocalPlayer(System.Action<ServerAuthenticationResponse> successCallback, System.Action<string> failCallback)
        {
            // Results arrive later through the static events, so the callbacks are kept in fields;
            // a second call replaces the first pair.
            m_successCallback = successCallback;
            m_failCallback = failCallback;

            Prime31.GameCenterBinding.authenticateLocalPlayer(true);
        }

        private void GameCenterAuthenticationCallback()
        {
            // Second step: Game Center authentication alone is not sent on, the signature result
            // drives the server login.
            GameCenterBinding.generateIdentityVerificationSignature();
        }

        private void HandlerPlayerFailedAuthenticated(string param)
        {
            CallFailCallback(param);
        }

        private void FailIdentitySignatureHandler(string param)
        {
            CallFailCallback(param);
        }

        private void GameCenterIdentityVerificationSignatureHandler(Dictionary<string, string> parameters)
        {
            GameCenterLoginData data = new GameCenterLoginData();
            // Indexing throws KeyNotFoundException if the result dictionary lacks any of these
            // four keys.
            data.publicKeyURLString = parameters["publicKeyUrl"];
            data.signature = parameters["signature"];
            data.salt = parameters["salt"];
            data.timeStamp = parameters["timestamp"];
            data.userName = GameCenterBinding.playerAlias();
            data.gameCenterPlayerId = GameCenterBinding.playerIdentifier();

            // The existing private server token is sent along with the Game Center identity.
            data.hwOldLoginToken = GetCurrentPrivateServerLoginToken();

            Protocol protocol = Protocol.GetProtocol();
            protocol.AuthenticateWithGameCenter(data, OnLoggedInToPrivateServer, OnErrorLoggingInToPrivateServer);
        }

        private void UnsubscribeFromAllEvents()
        {
            GameCenterManager.playerAuthenticatedEvent -= GameCenterAuthenticationCallback;
            GameCenterManager.playerFailedToAuthenticateEvent -= HandlerPlayerFailedAuthenticated;
            GameCenterManager.generateIdentityVerificationSignatureFailedEvent -= FailIdentitySignatureHandler;
            GameCenterManager.generateIdentityVerificationSignatureSucceededEvent -= GameCenterIdentityVerificationSignatureHandler;
        }

        private void SubscribeToAllEvents()
        {
            GameCenterManager.playerAuthenticatedEvent += GameCenterAuthenticationCallback;
            GameCenterManager.playerFailedToAuthenticateEvent += HandlerPlayerFailedAuthenticated;
            GameCenterManager.generateIdentityVerificationSignatureFailedEvent += FailIdentitySignatureHandler;
            GameCenterManager.generateIdentityVerificationSignatureSucceededEvent += GameCenterIdentityVerificationSignatureHandler;
        }
    }
}
